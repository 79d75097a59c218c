/*
 * Runs a multi-page dialog that collects the settings for a new project: name, comments, line
 * type, server or device counts, network addresses, geolocation, users, license and look. Each
 * page is built in code into bodyPan by one DrawStepN method and read back by the matching
 * CloseStepN, which finds the controls by Name and copies their values into the form's fields. The
 * inizio, indietro, avanti, fine and annulla handlers move stepMatching through the pages and skip
 * some for a TrendLine project or a Brickbox server. stepCount and totalStep drive the counter
 * shown in avanti's text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using commComponents;
using Utils;
using ServerMgr;
using LordaLix.Properties;
using System.Linq;
using ProjectManager.Business;

namespace LordaLix
{
    /// <summary>
    /// The form keeps no page objects. A page exists only as the controls now in bodyPan, so a
    /// CloseStep method can read values only while its own page is displayed. Any value that must
    /// outlive a page change is copied into a field first, and the next DrawStep call reads it back
    /// from that field.
    /// </summary>
    public class ProjectWizard : Form
    {
        #region ATTRIBUTI

        private System.ComponentModel.Container components = null; 
        /// <summary>
        /// Set once by the constructor. It receives the working area size chosen on the last page
        /// and, through fine_Click, the finished project.
        /// </summary>
        private Form1 mainForm;
        private SplitContainer splitContainer1;
        private Panel bodyPan;
        /// <summary>
        /// Set by CloseStep1 after validation, with spaces and ampersands already turned into
        /// underscores. fine_Click restores it from nomeProgetto, and ClearAllItems empties it.
        /// </summary>
        public string _projectName;
        public string comments;
        /// <summary>
        /// This index and idx_AspectRatio select the combo items when DrawStep7 builds the last
        /// page again. After ClearAllItems both are 0, the first item of each list.
        /// </summary>
        public int idx_ThemeColor;
        public int idx_AspectRatio;
        /// <summary>
        /// The number of the page currently drawn, from 1 to 7, which picks the CloseStep and
        /// DrawStep methods the navigation handlers call. Unlike stepCount it jumps over skipped
        /// pages, so for TrendLine it goes 1, 2, 4, 5 while stepCount goes 1 to 4.
        /// </summary>
        private int stepMatching;
        private TableLayoutPanel tableLayoutPanel1;
        private Button avanti;
        private Button annulla;
        private Button fine;
        private Button inizio;
        private Button indietro;
        private Panel panel2;
        private Panel panel1;
        private Label titolo;
        internal bool timeServer;
        private ComboBox intThemeCombo;
        private ComboBox pageRatioCombo;
        private PictureBox previewImage;
        #endregion

        #region PROPRIETA'

        /// <summary>
        /// Chosen on page 1 by the two radio buttons. ProLine leads to the server choice and up to
        /// seven pages, and TrendLine leads to the device counts and four pages.
        /// </summary>
        internal LineTypeEnum LineType { get; set; }
        /// <summary>
        /// Count for each TrendLine device type, keyed by the TrendLineProductTypes name. DrawStep2
        /// adds a 0 entry for every missing type, and its up-down boxes write each change straight
        /// back here.
        /// </summary>
        internal Dictionary<string, int> AmountOfTrendLineDevices { get; private set; } = new Dictionary<string, int>();
        /// <summary>
        /// Server type picked on page 2 of a ProLine project. None means no choice yet, and
        /// Brickbox shortens the wizard to five pages, ending at the license page.
        /// </summary>
        internal ServerSerialHelper.ServerType tipoServer;
        /// <summary>
        /// Created by CloseStep2 from the serial text and tipoServer. DrawStep6 lists it and
        /// btnLicense_Click hands it to the license editor.
        /// </summary>
        internal LicensesManager _CfgLicense { get; set; }
        /// <summary>
        /// Groups and users edited on page 5. It stays null until the edit button there is used the
        /// first time.
        /// </summary>
        internal PrivilegesObj projPrivileges;
        internal string extIPAddr;
        internal string locIPAddr;
        internal string location;
        internal int extPort;
        internal double longitude;
        internal double latitude;
        /// <summary>
        /// stepCount is the position shown to the user, and totalStep is the page count of the
        /// current path. SetStepCounter writes both as (stepCount/totalStep) into avanti's text.
        /// totalStep is 7 by default, 4 for TrendLine and 5 for a Brickbox server.
        /// </summary>
        private int stepCount = 1;
        private int totalStep = 7;
        // attributi temporanei memorizzano temporaneamente i valori dal wizard nel caso di TreeClear del projectTree
        private string nomeProgetto = "";
        private string commentiProgetto = "";
        // Serial Number
        internal string numSerie = string.Empty;

        #endregion
        
        #region COSTRUTTORE

        /// <summary>
        /// InitializeComponent must run first, because the font and style settings below act on the
        /// controls it builds. The 6 by 13 auto-scale base set here is the same base every DrawStep
        /// method divides CurrentAutoScaleDimensions by to get its scale factors.
        /// </summary>
        public ProjectWizard(Form1 main)
        {
            mainForm = main;
            InitializeComponent();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;

            // Switches to the font named here only when it is installed, keeping the current size.
            // Otherwise the designer font stays.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))  this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);

            // Set the form's font.
            Utils.Utilities.UpdateFont(this);

            // Lets child controls with a transparent back color, such as the title label and the
            // button table, show the form's background.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        #endregion

        #region METODI PRIVATI
        /// <summary>
        /// Builds the frame shared by all pages. The left panel of the split container carries the
        /// step picture set by each DrawStep method. The right panel holds bodyPan for the page
        /// controls and panel2, whose table lays out inizio, indietro, avanti, fine and annulla in
        /// columns 0 to 4. With ControlBox false and a fixed dialog border, the buttons are the
        /// only way to close the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWizard));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.avanti = new System.Windows.Forms.Button();
            this.annulla = new System.Windows.Forms.Button();
            this.inizio = new System.Windows.Forms.Button();
            this.indietro = new System.Windows.Forms.Button();
            this.fine = new System.Windows.Forms.Button();
            this.bodyPan = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.titolo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.bodyPan);
            this.splitContainer1.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.avanti, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.annulla, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.inizio, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.indietro, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.fine, 3, 0);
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
            // fine
            // 
            resources.ApplyResources(this.fine, "fine");
            this.fine.Name = "fine";
            this.fine.UseVisualStyleBackColor = true;
            this.fine.Click += new System.EventHandler(this.fine_Click);
            // 
            // bodyPan
            // 
            resources.ApplyResources(this.bodyPan, "bodyPan");
            this.bodyPan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bodyPan.Name = "bodyPan";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.titolo);
            this.panel1.Name = "panel1";
            // 
            // titolo
            // 
            resources.ApplyResources(this.titolo, "titolo");
            this.titolo.BackColor = System.Drawing.Color.Transparent;
            this.titolo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.titolo.Name = "titolo";
            // 
            // ProjectWizard
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProjectWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reloads the five button texts for the current UI culture and docks avanti to fill its
        /// table cell. Because avanti's text is replaced, any earlier step counter is gone, so
        /// DrawStep1 calls this before SetStepCounter writes the counter on the fresh text.
        /// </summary>
        private void SetResources()
        {
            avanti.Dock = DockStyle.Fill;
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectWizard));
            inizio.Text = resources.GetString("inizio.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            indietro.Text = resources.GetString("indietro.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            avanti.Text = resources.GetString("avanti.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            fine.Text = resources.GetString("fine.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            annulla.Text = resources.GetString("annulla.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Returns every collected value to its starting state: line type ProLine, no server, empty
        /// texts, zero coordinates and port, no privileges or license, and first theme and ratio.
        /// stepMatching and stepCount go back to 1 and totalStep to 7, bodyPan is emptied, and
        /// avanti's text is reloaded without a counter. It draws no page, so bodyPan stays empty
        /// until a DrawStep method runs.
        /// </summary>
        internal void ClearAllItems()
        {
            LineType = LineTypeEnum.ProLine;
            AmountOfTrendLineDevices = new Dictionary<string, int>();
            bodyPan.Controls.Clear();
            nomeProgetto = commentiProgetto = string.Empty;
            _projectName = comments = string.Empty;
            tipoServer = ServerSerialHelper.ServerType.None;
            numSerie = string.Empty;
            extIPAddr = locIPAddr = string.Empty;
            extPort = 0;
            location = string.Empty;
            longitude = latitude = 0.0;
            timeServer = false;
            projPrivileges = null;
            _CfgLicense = null;
            idx_ThemeColor = 0;
            idx_AspectRatio = 0;
            stepMatching = 1;
            stepCount = 1;
            totalStep = 7;
            ResetStepCounter();
        }

        /// <summary>
        /// Reapplies all localized designer properties of avanti, which restores its text without
        /// the counter.
        /// </summary>
        private void ResetStepCounter()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWizard));
            resources.ApplyResources(avanti, "avanti");
        }

        /// <summary>
        /// Rewrites the counter inside avanti's text from the stepCount and totalStep fields. The
        /// text must contain a '&gt;'; if it has none, IndexOf gives -1, Insert gets index -2 and
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetStepCounter(int localStepCount)
        {
            // Always cut text between parentheses
            int startIndex = avanti.Text.IndexOf('(');
            if (startIndex > -1)
            {
                // Cuts an earlier counter by removing five characters from the first '('. That is
                // the length of a counter such as (3/7), and every path keeps both numbers at one
                // digit, since totalStep is at most 7.
                avanti.Text = avanti.Text.Remove(startIndex, 5);
            }
            int charIndex = avanti.Text.IndexOf('>');
            // The counter goes one character before the first '>'. With '>' at index 7 it is
            // inserted at index 6.
            avanti.Text = avanti.Text.Insert(charIndex - 1, $"({stepCount}/{totalStep})");
        }

        // Simple function to convert a point
        private Point pointConverter(Point original, double scale_w, double scale_h)
        {
            // Scales both coordinates and truncates toward zero. For example, (20, 10) with
            // factors 1.25 and 1.5 becomes (25, 15).
            Point converted = new Point((int)(original.X * scale_w), (int)(original.Y * scale_h));
            return converted;
        }

        // Simple function to convert width
        private int widthConverter(int original, double scale_w)
        {
            // Truncates after scaling. For example, 105 at factor 1.25 gives 131.25, stored as
            // 131.
            return (int)(original * scale_w);
        }

        // Simple function to convert height
        private int heightConverter(int original, double scale_h)
        {
            // Truncates like widthConverter. For example, 25 at factor 1.5 gives 37.5, stored as
            // 37.
            return (int)(original * scale_h);
        }

        /// <summary>
        /// Draws page 1: name, comments and the choice between ProLine and TrendLine. It is the
        /// only page that resets stepCount and totalStep, because the line type, and with it the
        /// page count, can change here; avanti_Click sets totalStep to 4 for TrendLine when leaving
        /// it. The text boxes start from nomeProgetto and commentiProgetto, so coming back shows
        /// what CloseStep1 last accepted.
        /// </summary>
        public void DrawStep1()
        {
            SetResources();
            stepCount = 1;
            totalStep = 7;
            SetStepCounter(1);

            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            // On page 1 only avanti can be used. fine is disabled, so a project can't be finished
            // before CloseStep1 has accepted a name, and there is no earlier page to go to.
            fine.Enabled = false;
            inizio.Enabled = false;
            indietro.Enabled = false;
            avanti.Enabled = true;
            stepMatching = 1;
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_1;
            bodyPan.Controls.Clear();

            // step 1
            Label g = new Label()
            {
                Text = MyResources.Wiz_Information,
                Location = pointConverter(new Point(20, 10), scale_width, scale_height),
                Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right))),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204))))),
            };
            bodyPan.Controls.Add(g);

            Label g2 = new Label()
            {
                Name = "l_welcome",
                Text = MyResources.Wiz_welcome,
                Location = pointConverter(new Point(20, 35), scale_width, scale_height),
                Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))),
                Width = widthConverter(350, scale_width),
                Height = heightConverter(100, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F),
                MaximumSize = new Size(300, 100),
                AutoSize = true,
            };
            bodyPan.Controls.Add(g2);

            // Placed just below the welcome label. That label sizes itself to its text, so the
            // picture and the radio buttons positioned from it move with the length of the
            // localized text.
            PictureBox pictureBox = new PictureBox
            {
                Image = Resources.proline_trendline,
                Location = pointConverter(new Point(200, g2.Height + g2.Location.Y + 5), scale_width, scale_height),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(widthConverter(200, scale_width), heightConverter(200, scale_height)),
            };
            bodyPan.Controls.Add(pictureBox);

            Label l_nomeProg = new Label()
            {
                Name = "l_nomeProg",
                Text = MyResources.Wiz_nomeProg,
                Location = pointConverter(new Point(30, 315), scale_width, scale_height),
                Width = widthConverter(105, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F),
            };
            bodyPan.Controls.Add(l_nomeProg);

            // MaxLength caps typed input at 248 characters. Each character is filtered by the
            // KeyPress handler below, and the whole name is checked again by CloseStep1.
            TextBox nome = new TextBox()
            {
                MaxLength = 248,
                Name = "nomeProg",
                Location = pointConverter(new Point(135, 318), scale_width, scale_height),
                Width = widthConverter(bodyPan.Width, scale_width) - widthConverter(170, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            // Shows the saved name in black, or the grey placeholder when none was accepted. The
            // focus handlers swap the placeholder in and out, and CloseStep1 treats a box still
            // holding it as empty.
            if (!string.IsNullOrEmpty(nomeProgetto) && nomeProgetto != MyResources.wiz_projName)
            {
                nome.Text = nomeProgetto;
                nome.ForeColor = Color.Black;
            }
            else
            {
                nome.Text = MyResources.wiz_projName;
                nome.ForeColor = Color.Gray;
            }
            nome.GotFocus += NomeOnGotFocus;
            nome.LostFocus += NomeOnLostFocus;
            // Filters each typed character. Control keys such as Backspace pass; a digit is
            // refused as the first character; a character the file name validator rejects beeps
            // and is dropped, except a space, which becomes an underscore. Pasted text doesn't
            // raise KeyPress, and CloseStep1 checks the whole name again in any case.
            nome.KeyPress += (sender, e) =>
            {
                if (char.IsControl(e.KeyChar)) e.Handled = false;
                else
                {
                    // SelectionStart 0 means the character would become the first one.
                    // int.TryParse of a single character succeeds only for the digits 0 to 9.
                    if (nome.SelectionStart == 0)
                    {
                        if (int.TryParse(e.KeyChar.ToString(), out int num))
                        {
                            e.Handled = true;
                            return;
                        }
                    }

                    // The text file name cannot contain any character such as \ / : * ? " < > or |. (used for NTFS file systems)
                    FileSystemFilePathValidator fsNameValidator = new FileSystemFilePathValidator(true, true, e.KeyChar.ToString(), new List<char>() { '\b' });
                    // The validator checks the single character as a name. A null result lets the
                    // key through; only an explicit false blocks it.
                    bool? isValid = fsNameValidator.IsValid(out _, out _);
                    if (isValid.HasValue && !isValid.Value)
                    {
                        System.Media.SystemSounds.Hand.Play();

                        if (e.KeyChar == ' ')
                        {
                            // Caret at the end: append the underscore and put the caret after it.
                            // Setting Handled stops the space itself from being inserted as well.
                            if (nome.SelectionStart == nome.Text.Length)
                            {
                                nome.Text += "_";
                                nome.SelectionStart = nome.Text.Length;
                                nome.SelectionLength = 0;
                                e.Handled = true;

                                return;
                            }

                            // Caret inside the text: insert at the caret and move the caret one
                            // place right. For example, caret 2 in 'abcd' gives 'ab_cd' with the
                            // caret at 3, and the earlier selection length is kept.
                            var currentStart = nome.SelectionStart;
                            var currentLen = nome.SelectionLength;
                            string txt = nome.Text;
                            txt = txt.Insert(currentStart, "_");
                            nome.Text = txt;
                            nome.SelectionStart = currentStart + 1;
                            nome.SelectionLength = currentLen;
                            e.Handled = true;
                        }
                        else e.Handled = true;
                    }
                }
            };
            bodyPan.Controls.Add(nome);

            Label l_commentiProg = new Label
            {
                Name = "l_commentiProg",
                Text = MyResources.Wiz_commentiProg,
                Location = pointConverter(new Point(30, 350), scale_width, scale_height),
                Width = widthConverter(105, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F),
            };
            bodyPan.Controls.Add(l_commentiProg);

            // Comments for the project
            TextBox descrizione = new TextBox
            {
                Name = "commentiProg",
                Location = pointConverter(new Point(135, 350), scale_width, scale_height),
                Width = widthConverter(bodyPan.Width, scale_width) - widthConverter(170, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            // Same placeholder handling as the name box, with Wiz_projDesc as the placeholder. The
            // comments are optional, so CloseStep1 turns the placeholder into an empty string.
            if (commentiProgetto != "" && commentiProgetto != MyResources.Wiz_projDesc)
            {
                descrizione.Text = commentiProgetto;
                descrizione.ForeColor = Color.Black;
            }
            else
            {
                descrizione.Text = MyResources.Wiz_projDesc;
                descrizione.ForeColor = Color.Gray;
            }
            descrizione.LostFocus += Commenti_LostFocus;
            descrizione.GotFocus += Commenti_GotFocus;
            bodyPan.Controls.Add(descrizione);

            // Let user choose between TrendLine and ProLine
            RadioButton trendLineRadioButton = new RadioButton
            {
                Name = "rb_trendLine",
                AutoSize = true,
                Location = pointConverter(new Point(215, pictureBox.Height + pictureBox.Location.Y - 62), 
                                          scale_width, 
                                          scale_height),
                Checked = LineType == LineTypeEnum.TrendLine
            };
            // Both radio buttons sit in bodyPan, so checking one unchecks the other and both
            // handlers fire. Each derives LineType from its own state, so whichever fires second
            // writes the same value.
            trendLineRadioButton.CheckedChanged += (IChannelSender, args) =>
            {
                LineType = trendLineRadioButton.Checked ? LineTypeEnum.TrendLine : LineTypeEnum.ProLine;
            };
            bodyPan.Controls.Add(trendLineRadioButton);
            // The radio buttons lie inside the picture's area, placed relative to its bottom and
            // to the welcome label. BringToFront keeps them drawn above the picture.
            trendLineRadioButton.BringToFront();

            RadioButton proLineRadioButton = new RadioButton
            {
                Name = "rb_proLine",
                AutoSize = true,
                Location = pointConverter(new Point(215, g2.Height + g2.Location.Y + 14), 
                                          scale_width, 
                                          scale_height),
                Checked = LineType == LineTypeEnum.ProLine
            };
            proLineRadioButton.CheckedChanged += (IChannelSender, args) =>
            {
                LineType = proLineRadioButton.Checked ? LineTypeEnum.ProLine : LineTypeEnum.TrendLine;
            };
            bodyPan.Controls.Add(proLineRadioButton);
            proLineRadioButton.BringToFront();

            //Set focus on l_nomeProg in order to prevent user from writing on a disabled window
            ActiveControl = l_nomeProg;
        }

        // gestioni ai focus dei due campi nome e commenti
        private void NomeOnGotFocus(object sender, EventArgs e)
        {
            // Clears the placeholder so the user types into an empty black box. A real name is
            // left as it is.
            TextBox temp = (TextBox)sender;
            if (temp.Text == MyResources.wiz_projName)
            {
                temp.ForeColor = Color.Black;
                temp.Text = string.Empty;
            }
        }

        /// <summary>
        /// Puts the grey placeholder back when the box is left empty, so page 1 never shows a blank
        /// name box.
        /// </summary>
        private void NomeOnLostFocus(object sender, EventArgs e)
        {
            TextBox temp = (TextBox)sender;
            if (string.IsNullOrEmpty(temp.Text))
            {
                temp.ForeColor = Color.Gray;
                temp.Text = MyResources.wiz_projName;
            }
        }

        /// <summary>
        /// Same as NomeOnGotFocus, with the comments placeholder.
        /// </summary>
        private void Commenti_GotFocus(object sender, EventArgs e)
        {
            TextBox temp = (TextBox)sender;
            if (temp.Text == MyResources.Wiz_projDesc)
            {
                temp.ForeColor = Color.Black;
                temp.Text = string.Empty;
            }
        }

        /// <summary>
        /// Restores the grey comments placeholder when the box is left empty.
        /// </summary>
        private void Commenti_LostFocus(object sender, EventArgs e)
        {
            TextBox temp = (TextBox)sender;
            if (string.IsNullOrEmpty(temp.Text))
            {
                temp.ForeColor = Color.Gray;
                temp.Text = MyResources.Wiz_projDesc;
            }
        }

        /// <summary>
        /// Draws page 2 in one of two forms. ProLine gets five server radio buttons with pictures,
        /// preselected from tipoServer, and the serial number box restored from numSerie. TrendLine
        /// gets a row of panels, one per TrendLineProductTypes name, each with a picture and a
        /// count box tied to AmountOfTrendLineDevices. CloseStep2 finds the ProLine controls by
        /// Name, so Compact, Micro, Envision, Brickbox, Rack and numSerie must match it.
        /// </summary>
        public void DrawStep2()
        {
            SetStepCounter(2);
            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            bodyPan.Controls.Clear();
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_2;

            Label titoloDisp = new Label();
            if (LineType == LineTypeEnum.ProLine)
            {
                titoloDisp.Text = MyResources.Wiz_Device;
                titoloDisp.Location = pointConverter(new Point(20, 10), scale_width, scale_height);
                titoloDisp.Width = widthConverter(200, scale_width);
                titoloDisp.Height = heightConverter(25, scale_height);
                titoloDisp.Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular);
                titoloDisp.ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
                bodyPan.Controls.Add(titoloDisp);

                Label descrTipoDisp = new Label
                {
                    Text = MyResources.Wiz_selType,
                    Location = pointConverter(new Point(30, 50), scale_width, scale_height),
                    Width = widthConverter(400, scale_width),
                    Font = new Font(Font.FontFamily.Name, 10.5F),
                };
                bodyPan.Controls.Add(descrTipoDisp);
            }
            else
            {
                titoloDisp.Text = "Devices";
                titoloDisp.Location = pointConverter(new Point(20, 10), scale_width, scale_height);
                titoloDisp.Width = widthConverter(200, scale_width);
                titoloDisp.Height = heightConverter(25, scale_height);
                titoloDisp.Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular);
                titoloDisp.ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
                bodyPan.Controls.Add(titoloDisp);
            }

            // Choose device type with Radiobuttons and pictures
            PictureBox devImg = new PictureBox();
            if (LineType == LineTypeEnum.ProLine)
            {
                //Choice #1 - COMPACT
                devImg.Image = Resources.compact;
                devImg.SizeMode = PictureBoxSizeMode.StretchImage;
                devImg.Location = pointConverter(new Point(100, 65), scale_width, scale_height);
                devImg.Size = new Size(widthConverter(90, scale_width), heightConverter(90, scale_height));
                bodyPan.Controls.Add(devImg);

                RadioButton compactTypeRadio = new RadioButton
                {
                    Name = "Compact",
                    Text = "Compact-20",
                    Location = pointConverter(new Point(110, 160), scale_width, scale_height),
                    Size = new Size(widthConverter(120, scale_width), heightConverter(25, scale_height)),
                    Font = new Font(Font.FontFamily.Name, 10.5F),
                };
                compactTypeRadio.Select(); // select by default
                bodyPan.Controls.Add(compactTypeRadio);

                //Choice #2 - MICRO
                devImg = new PictureBox();
                devImg.Image = Resources.micro;
                devImg.SizeMode = PictureBoxSizeMode.StretchImage;
                devImg.Location = pointConverter(new Point(280, 65), scale_width, scale_height);
                devImg.Size = new Size(widthConverter(90, scale_width), heightConverter(90, scale_height));
                bodyPan.Controls.Add(devImg);

                RadioButton microTypeRadio = new RadioButton
                {
                    Name = "Micro",
                    Text = "Micro",
                    Location = pointConverter(new Point(300, 160), scale_width, scale_height),
                    Size = new Size(widthConverter(100, scale_width), heightConverter(25, scale_height)),
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(microTypeRadio);

                //Choice #3 - Envision
                devImg = new PictureBox();
                devImg.Image = Resources.touch;
                devImg.SizeMode = PictureBoxSizeMode.StretchImage;
                devImg.Location = pointConverter(new Point(425, 65), scale_width, scale_height);
                devImg.Size = new Size(widthConverter(90, scale_width), heightConverter(90, scale_height));
                bodyPan.Controls.Add(devImg);

                RadioButton envisionTypeRadio = new RadioButton
                {
                    Name = "Envision",
                    Text = "Envision",
                    Location = pointConverter(new Point(437, 160), scale_width, scale_height),
                    Size = new Size(widthConverter(100, scale_width), heightConverter(25, scale_height)),
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(envisionTypeRadio);

                //Choice #4 - Brickbox
                devImg = new PictureBox();
                devImg.Image = Resources.brickbox;
                devImg.SizeMode = PictureBoxSizeMode.StretchImage;
                devImg.Location = pointConverter(new Point(190, 180), scale_width, scale_height);
                devImg.Size = new Size(widthConverter(90, scale_width), heightConverter(90, scale_height));
                bodyPan.Controls.Add(devImg);

                RadioButton brickboxTypeRadio = new RadioButton
                {
                    Name = "Brickbox",
                    Text = "Brickbox",
                    Location = pointConverter(new Point(198, 275), scale_width, scale_height),
                    Size = new Size(widthConverter(100, scale_width), heightConverter(25, scale_height)),
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(brickboxTypeRadio);

                //Choice #5 - Rack
                devImg = new PictureBox();
                devImg.Image = Resources.rack;
                devImg.SizeMode = PictureBoxSizeMode.StretchImage;
                devImg.Location = pointConverter(new Point(350, 180), scale_width, scale_height);
                devImg.Size = new Size(widthConverter(90, scale_width), heightConverter(90, scale_height));
                bodyPan.Controls.Add(devImg);

                RadioButton rackTypeRadio = new RadioButton
                {
                    Name = "Rack",
                    Text = "Rack",
                    Location = pointConverter(new Point(368, 275), scale_width, scale_height),
                    Size = new Size(widthConverter(100, scale_width), heightConverter(25, scale_height)),
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(rackTypeRadio);

                // Controllo per selezionare il radio dei Server
                if (tipoServer == ServerSerialHelper.ServerType.TripleLo120)
                {
                    compactTypeRadio.Checked = true;
                }
                else if (tipoServer == ServerSerialHelper.ServerType.Micro)
                {
                    microTypeRadio.Checked = true;
                }
                else if (tipoServer == ServerSerialHelper.ServerType.Envision)
                {
                    envisionTypeRadio.Checked = true;
                }
                else if (tipoServer == ServerSerialHelper.ServerType.Pg1)
                {
                    rackTypeRadio.Checked = true;
                }
                else if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                {
                    brickboxTypeRadio.Checked = true;
                }

                // Moves the radio buttons to the front of bodyPan's z-order, above the pictures
                // added after them, which can overlap them once scaled.
                compactTypeRadio.BringToFront();
                microTypeRadio.BringToFront();
                envisionTypeRadio.BringToFront();
                rackTypeRadio.BringToFront();
                brickboxTypeRadio.BringToFront();

                // Serial Number
                Label numS = new Label
                {
                    Name = "l_numSerie",
                    Text = MyResources.Wiz_serialNum,
                    Location = pointConverter(new Point(30, 340), scale_width, scale_height),
                    Width = widthConverter(180, scale_width),
                    TextAlign = ContentAlignment.MiddleLeft,
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(numS);

                TextBox numSerie = new TextBox
                {
                    Name = "numSerie",
                    Location = pointConverter(new Point(220, 340), scale_width, scale_height),
                    Width = widthConverter(360, scale_width),
                    Font = new Font(Font.FontFamily.Name, 10.5F),
                };
                // NumS_KeyUp turns letters to upper case as they are typed.
                numSerie.KeyUp += NumS_KeyUp;
                // Shows the serial last stored by CloseStep2. A blank stored value leaves the box
                // empty.
                if (!string.IsNullOrWhiteSpace(this.numSerie))
                {
                    numSerie.Text = this.numSerie;
                }
                bodyPan.Controls.Add(numSerie);
            }
            else
            {
                // Create a panel in order to manage scoll bars
                Panel trendLinePanel = new Panel
                {
                    Parent = bodyPan,
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.None,
                    AutoScroll = true
                };
                // One panel per TrendLineProductTypes name, so adding an enum member adds a panel.
                // Its picture is looked up as 'Products_' plus the name, and a missing resource
                // gives a null Bitmap and an empty picture box.
                string[] types = Enum.GetNames(typeof(TrendLineProductTypes));
                foreach (string type in types)
                {
                    Panel mainPanel = new Panel
                    {
                        Parent = trendLinePanel,
                        Dock = DockStyle.Left
                    };
                    // Image
                    devImg = new PictureBox()
                    {
                        Image = commComponents.Resources.TrendLineProductTypes.ResourceManager
                                       .GetObject("Products_" + type) as Bitmap,
                        SizeMode = PictureBoxSizeMode.Zoom
                    };
                    // At scale factors of 1, the Piccolo picture is 126 by 126 (70% of 180) at (0,
                    // 91), because the height factor is raised by 1.3. Every other type gets 180
                    // by 180 at (0, 70).
                    if (type == "Piccolo")
                    {
                        devImg.Size = new Size((int)(widthConverter(180, scale_width) * 0.7)
                            , (int)(heightConverter(180, scale_height) * 0.7));
                        devImg.Location = pointConverter(new Point(0, 70), scale_width, scale_height * 1.3);
                    }
                    else
                    {
                        devImg.Location = pointConverter(new Point(0, 70), scale_width, scale_height);
                        devImg.Size = new Size(widthConverter(180, scale_width),
                                               heightConverter(180, scale_height));
                    }
                    mainPanel.Controls.Add(devImg);
                    // Add label for quantity number
                    Label l_amount = new Label
                    {
                        Name = "l_amount",
                        Text = type + " Amount:",
                        Location = pointConverter(new Point(30, 280), scale_width, scale_height),
                        Width = widthConverter(180, scale_width),
                        TextAlign = ContentAlignment.MiddleLeft,
                        Font = new Font(Font.FontFamily.Name, 10.5F)
                    };
                    mainPanel.Controls.Add(l_amount);
                    // Minimum is 0, and Maximum keeps the control's default of 100.
                    NumericUpDown deviceAmount = new NumericUpDown
                    {
                        Minimum = 0,
                        Name = "n_amount",
                        Location = pointConverter(new Point(30, 310), scale_width, scale_height),
                        Font = new Font(Font.FontFamily.Name, 10.5F)
                    };
                    // Adding only missing keys keeps the counts entered earlier when the page is
                    // drawn again after going back.
                    if (!AmountOfTrendLineDevices.ContainsKey(type))
                    {
                        AmountOfTrendLineDevices.Add(type, 0);
                    }

                    // Set before the ValueChanged handler is attached, so restoring the value
                    // causes no write-back.
                    deviceAmount.Value = AmountOfTrendLineDevices[type];

                    // Each foreach iteration has its own type variable, so each handler updates
                    // only its own dictionary entry.
                    deviceAmount.ValueChanged += (sender, args) =>
                    {
                        AmountOfTrendLineDevices[type] = (int)deviceAmount.Value;
                    };

                    mainPanel.Controls.Add(deviceAmount);

                    trendLinePanel.Controls.Add(mainPanel);

                }

                bodyPan.Controls.Add(trendLinePanel);
            }
        }

        /// <summary>
        /// After a key in the listed code ranges, upper-cases the whole serial text and puts the
        /// caret back where it was, since assigning Text moves it to the start. For example, 'ab1'
        /// with the caret at 3 becomes 'AB1' with the caret still at 3. It finds the box by Name in
        /// bodyPan, so it works only while page 2 is shown.
        /// </summary>
        void NumS_KeyUp(object sender, KeyEventArgs e)
        {
            int oldPos = ((TextBox)(bodyPan.Controls["numSerie"])).SelectionStart;
            if ((e.KeyValue >= 48 && e.KeyValue <= 57) || // Numbers from 0 - 9 keyupcode
                (e.KeyValue >= 65 && e.KeyValue <= 90) || // Letters upercase from A - Z  keydownCode
                (e.KeyValue >= 97 && e.KeyValue <= 122)) // Letters lowercase from a - z  keydownCode

            {
                bodyPan.Controls["numSerie"].Text = bodyPan.Controls["numSerie"].Text.ToUpper();
                ((TextBox)(bodyPan.Controls["numSerie"])).Select(oldPos, 0);
            }
        }

        // choice of server
        public void DrawStep3()
        {
            SetStepCounter(3);
            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            bodyPan.Controls.Clear();
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_3;

            Label g3 = new Label
            {
                Text = MyResources.Wiz_Connectivity,
                Location = pointConverter(new Point(20, 10), scale_width, scale_height),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204))))),
            };
            bodyPan.Controls.Add(g3);

            g3 = new Label
            {
                Text = MyResources.Wiz_network,
                Location = pointConverter(new Point(30, 90), scale_width, scale_height),
                Width = widthConverter(300, scale_width),
                Height = heightConverter(40, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g3);

            PictureBox image1 = new PictureBox
            {
                Image = Resources.Mimetypes_application_x_smb_workgroup_icon,
                Location = pointConverter(new Point(440, 40), scale_width, scale_height),
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(widthConverter(150, scale_width), heightConverter(150, scale_height)),
            };
            bodyPan.Controls.Add(image1);

            g3 = new Label
            {
                Text = MyResources.Wiz_locLink,
                Location = pointConverter(new Point(30, 222), scale_width, scale_height),
                Width = widthConverter(200, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F, FontStyle.Bold)
            };
            bodyPan.Controls.Add(g3);

            g3 = new Label
            {
                Text = MyResources.Wiz_locAddr,
                Location = pointConverter(new Point(30, 255), scale_width, scale_height),
                Width = widthConverter(130, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g3);

            TextBox text1 = new TextBox
            {
                Name = "loc_ip_addr",
                Location = pointConverter(new Point(165, 253), scale_width, scale_height),
                Width = widthConverter(415, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            if (locIPAddr != "")
            {
                text1.Text = locIPAddr;
            }
            bodyPan.Controls.Add(text1);

            g3 = new Label
            {
                Text = MyResources.Wiz_remLink,
                Location = pointConverter(new Point(30, 312), scale_width, scale_height),
                Width = widthConverter(200, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F, FontStyle.Bold)
            };
            bodyPan.Controls.Add(g3);

            g3 = new Label
            {
                Text = MyResources.Wiz_extAddr,
                Location = pointConverter(new Point(30, 342), scale_width, scale_height),
                Width = widthConverter(115, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g3);

            text1 = new TextBox
            {
                Name = "ext_ip_addr",
                Location = pointConverter(new Point(165, 340), scale_width, scale_height),
                Width = widthConverter(150, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            if (extIPAddr != "")
            {
                text1.Text = extIPAddr;
            }
            bodyPan.Controls.Add(text1);

            g3 = new Label
            {
                Text = MyResources.Wiz_extAddrPort,
                Location = pointConverter(new Point(350, 342), scale_width, scale_height),
                Width = widthConverter(50, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g3);

            text1 = new TextBox
            {
                Name = "ext_port",
                Location = pointConverter(new Point(400, 340), scale_width, scale_height),
                Width = widthConverter(180, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            // Port 0 means nothing saved yet, so the box shows 7550, the same default CloseStep3
            // applies to an empty box.
            if (extPort != 0)
            {
                text1.Text = extPort.ToString();
            }
            else
            {
                text1.Text = "7550";
            }
            bodyPan.Controls.Add(text1);
        }

        // choice of geolocation
        public void DrawStep4()
        {
            SetStepCounter(4);
            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            bodyPan.Controls.Clear();
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_4;

            Label g4 = new Label
            {
                Text = MyResources.Wiz_Geolocation,
                Location = pointConverter(new Point(20, 10), scale_width, scale_height),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))))
            };
            bodyPan.Controls.Add(g4);

            Label g = new Label
            {
                Text = MyResources.Wiz_geo,
                Location = pointConverter(new Point(30, 80), scale_width, scale_height),
                Width = widthConverter(350, scale_width),
                Height = heightConverter(100, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            PictureBox locImage = new PictureBox
            {
                Image = Resources.Apps_preferences_system_time_icon,
                Location = pointConverter(new Point(430, 50), scale_width, scale_height),
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(widthConverter(150, scale_width), heightConverter(150, scale_height))
            };
            bodyPan.Controls.Add(locImage);

            g = new Label
            {
                Text = MyResources.Wiz_location,
                Location = pointConverter(new Point(30, 242), scale_width, scale_height),
                Width = widthConverter(70, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            // The location box is narrowed by the button width plus a 4-unit gap so the button
            // fits at its right end. At factor 1 the box is 470 - 28 - 4 = 438 wide.
            int buttonWidth = widthConverter(28, scale_width);
            TextBox locationBox = new TextBox
            {
                Name = "location",
                Location = pointConverter(new Point(110, 240), scale_width, scale_height),
                Width = widthConverter(470, scale_width) - buttonWidth - widthConverter(4, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            if (location != "")
            {
                locationBox.Text = location;
            }

            bodyPan.Controls.Add(locationBox);
            // Positioned from locationBox.Right and Top, which are already scaled, so no
            // pointConverter call is needed here.
            Button btn = new Button
            {
                Text = "...",
                Size = new Size(buttonWidth, locationBox.Height),
                Location = new Point(locationBox.Right + widthConverter(4, scale_width),
                                                        locationBox.Top),
                Font = new Font(Font.FontFamily.Name, 9F)
            };

            bodyPan.Controls.Add(btn);

            TextBox latitudeBox = new TextBox
            {
                Name = "latitude",
                Location = pointConverter(new Point(110, 290), scale_width, scale_height),
                Width = widthConverter(110, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            // 0.0 means unset, so a stored coordinate of exactly 0 shows as an empty box. It is
            // written in the current culture, which CheckNumber_TextChanged accepts.
            if (latitude != 0.0)
            {
                latitudeBox.Text = latitude.ToString();
            }
            // Attached after the restored text is set, so only later edits are checked.
            latitudeBox.TextChanged += CheckNumber_TextChanged;

            bodyPan.Controls.Add(latitudeBox);

            TextBox longitudeBox = new TextBox
            {
                Name = "longitude",
                Location = pointConverter(new Point(360, 290), scale_width, scale_height),
                Width = widthConverter(220, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            // Only if there is a number convert to string
            if (longitude != 0.0)
            {
                longitudeBox.Text = longitude.ToString();
            }
            longitudeBox.TextChanged += CheckNumber_TextChanged;

            bodyPan.Controls.Add(longitudeBox);

            g = new Label
            {
                Text = MyResources.Wiz_latitude,
                Location = pointConverter(new Point(30, 292), scale_width, scale_height),
                Width = widthConverter(70, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            g = new Label
            {
                Text = MyResources.Wiz_longitude,
                Location = pointConverter(new Point(270, 292), scale_width, scale_height),
                Width = widthConverter(80, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            btn.Click += (s, e) =>
            {
                UIGeocodeAutocompleteCity editor = new UIGeocodeAutocompleteCity();
                // Passes the last stored result, or an empty string, as the editor's starting
                // value. A null or empty result leaves the boxes unchanged, because
                // ApplyGeocodeJson returns at once.
                object val = editor.EditValue(null, null, locationBox.Tag as string ?? "");
                ApplyGeocodeJson(val as string, locationBox, latitudeBox, longitudeBox);
            };

            locationBox.KeyDown += (s, e) =>
            {
                // Only Return starts a lookup. SuppressKeyPress keeps the key from reaching the
                // text box.
                if (e.KeyCode != Keys.Return) return;
                e.SuppressKeyPress = true;
                string text = locationBox.Text;
                if (string.IsNullOrWhiteSpace(text)) return;
                // Resolves the typed text without showing the editor and applies it the same way
                // as the button does.
                string json = UIGeocodeAutocompleteCity.ResolveSilently(text);
                ApplyGeocodeJson(json, locationBox, latitudeBox, longitudeBox);
            };

            // Starts from the timeServer field, so the choice survives going back and forth
            // between pages.
            CheckBox timeServerCheckBox = new CheckBox
            {
                Name = "time_server",
                Text = MyResources.Wiz_timeServer,
                Location = pointConverter(new Point(30, 340), scale_width, scale_height),
                Width = widthConverter(350, scale_width),
                Font = new Font(Font.FontFamily.Name, 10.5F),
                Checked = timeServer
            };
            bodyPan.Controls.Add(timeServerCheckBox);
        }

        // It is necessary to check the field because we need them as numbers
        private void CheckNumber_TextChanged(object sender, EventArgs e)
        {
            // For example, '45.5' is kept, and so is '45,5' in a culture with a decimal comma;
            // '4a', '1e5' and ' 45' are cleared, because the styles allow neither exponents nor
            // whitespace. The whole text is cleared, not just the last character. That assignment
            // raises TextChanged again with an empty string, which passes.
            TextBox num = (TextBox)sender;
            string text = num.Text;
            // The box is emptied on any text that does not parse with a leading sign and a
            // decimal point allowed, in the current or invariant culture. A lone '-' is kept so
            // a negative value can be typed.
            if (!string.IsNullOrEmpty(text) && text != "-"
                && !double.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentCulture, out _)
                && !double.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                num.Text = "";
            }
        }

        /// <summary>
        /// Interprets a JSON result from the <see cref="UIGeocodeAutocompleteCity"/>
        /// UITypeEditor (or from a silent resolve triggered by Enter) and, if
        /// valid, applies the formatted location and coordinates to the wizard
        /// boxes. Exact-match invariant: the location box stays coherent with
        /// its Tag.
        /// </summary>
        private void ApplyGeocodeJson(string json, TextBox locBox, TextBox latBox, TextBox lonBox)
        {
            if (string.IsNullOrEmpty(json)) return;
            string normalized = UIGeocodeAutocompleteCity.NormalizeLocation(json);
            string city = UIGeocodeAutocompleteCity.GetFormattedAddress(normalized);
            double lat = UIGeocodeAutocompleteCity.GetLatitude(normalized);
            double lon = UIGeocodeAutocompleteCity.GetLongitude(normalized);

            // Tag keeps the normalized result even when no city name came back. CloseStep4 then
            // compares the name parsed from it with the box text.
            locBox.Tag = normalized;
            if (!string.IsNullOrEmpty(city))
            {
                locBox.Text = city;
            }
            // Rounded to 4 decimals and written without trailing zeros in the current culture:
            // 45.46421 becomes 45.4642, and 9.0 becomes 9. CheckNumber_TextChanged and CloseStep4
            // both accept this form.
            latBox.Text = Math.Round(lat, 4).ToString("0.####", System.Globalization.CultureInfo.CurrentCulture);
            lonBox.Text = Math.Round(lon, 4).ToString("0.####", System.Globalization.CultureInfo.CurrentCulture);
        }

        // choise of users
        public void DrawStep5()
        {
            SetStepCounter(5);

            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_5;

            bodyPan.Controls.Clear();

            Label g = new Label
            {
                Text = MyResources.Wiz_Users,
                Location = pointConverter(new Point(20, 10), scale_width, scale_height),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204))))),
            };
            bodyPan.Controls.Add(g);

            g = new Label
            {
                Text = MyResources.Wiz_selUser,
                Location = pointConverter(new Point(30, 50), scale_width, scale_height),
                Width = widthConverter(450, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            // Image 0 is used for group nodes and image 1 for user nodes.
            ImageList imagelist = new ImageList();
            imagelist.Images.Add(Resources.Users);
            imagelist.Images.Add(Resources.User_blue);

            // user list
            TreeView treeUser = new TreeView
            {
                ImageList = imagelist,
                Location = pointConverter(new Point(30, 80), scale_width, scale_height),
                Size = new Size(widthConverter(450, scale_width), heightConverter(293, scale_height)),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            if (projPrivileges != null)
            {
                treeUser.Nodes.Clear();
                foreach (GroupObj gr in projPrivileges.groups)
                {
                    // Group nodes carry their GroupObj in Tag. The loop below uses that to tell
                    // them apart from the untagged node that collects users of no group.
                    TreeNode tn = new TreeNode(gr.name) { ImageIndex = 0, Tag = gr };
                    treeUser.Nodes.Add(tn);
                    foreach (UserObj us in gr.users_list)
                    {
                        TreeNode users = new TreeNode(us.name) { ImageIndex = 1 };
                        tn.Nodes.Add(users);
                    }
                }
                foreach (UserObj us in projPrivileges.users)
                {
                    // Users with a null memberOf go under one untagged node, added after all
                    // groups the first time such a user appears. Since it is added last,
                    // Nodes[Count - 1] is that node. For example, groups A and B plus two users of
                    // no group give the nodes A, B and the extra node holding both users.
                    if (us.memberOf == null)
                    {
                        int i = 0;
                        for (; i < treeUser.Nodes.Count; i++)
                        {
                            if (treeUser.Nodes[i].Tag == null)
                                break;
                        }
                        if (i == treeUser.Nodes.Count)
                            treeUser.Nodes.Add(new TreeNode(MyResources.Wiz_user_wo_group));
                        TreeNode users = new TreeNode(us.name) { ImageIndex = 1 };
                        treeUser.Nodes[treeUser.Nodes.Count - 1].Nodes.Add(users);
                    }
                }
            }

            treeUser.ExpandAll();
            bodyPan.Controls.Add(treeUser);

            // button to edit users
            Button btnUsers = new Button
            {
                Text = MyResources.Wiz_editLicense,
                Location = pointConverter(new Point(490, 80), scale_width, scale_height),
                Size = new Size(widthConverter(90, scale_width), heightConverter(30, scale_height))
            };
            btnUsers.Click += btnUsers_Click;
            bodyPan.Controls.Add(btnUsers);

            PictureBox image = new PictureBox
            {
                Image = Resources.users128,
                Location = pointConverter(new Point(510, 300), scale_width, scale_height),
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(widthConverter(70, scale_width), heightConverter(70, scale_height))
            };
            bodyPan.Controls.Add(image);
        }
        
        // choise of license
        public void DrawStep6()
        {
            SetStepCounter(6);

            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            bodyPan.Controls.Clear();
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_6;

            Label g = new Label
            {
                Text = MyResources.Wiz_License,
                Location = new Point(20, 10),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204))))),
            };
            bodyPan.Controls.Add(g);

            g = new Label
            {
                Text = MyResources.Wiz_selLic,
                Location = pointConverter(new Point(30, 50), scale_width, scale_height),
                Width = widthConverter(450, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g);

            // license list
            ListBox lstLicense = new ListBox
            {
                Location = pointConverter(new Point(30, 80), scale_width, scale_height),
                Size = new Size(widthConverter(450, scale_width), heightConverter(300, scale_height)),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            if (_CfgLicense != null)
            {
                lstLicense.Items.Add(MyResources.Wiz_selLicense);
                // For example, a license text 'A+B' lists the heading, then 'A' and 'B', each
                // indented with a tab.
                foreach (string str in _CfgLicense.ToString().Split('+'))
                {
                    lstLicense.Items.Add("\t" + str);
                }
            }
            bodyPan.Controls.Add(lstLicense);

            // button to edit license
            Button btnLicense = new Button
            {
                Text = MyResources.Wiz_editLicense,
                Location = pointConverter(new Point(490, 80), scale_width, scale_height),
                Size = new Size(widthConverter(90, scale_width), heightConverter(30, scale_height))
            };
            btnLicense.Click += btnLicense_Click;
            bodyPan.Controls.Add(btnLicense);

            PictureBox image = new PictureBox
            {
                Image = Resources.key128,
                Location = pointConverter(new Point(500, 300), scale_width, scale_height),
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = new Size(widthConverter(80, scale_width), heightConverter(80, scale_height))
            };
            bodyPan.Controls.Add(image);
        }

        // choise of GUI look and feel
        public void DrawStep7()
        {
            SetStepCounter(7);

            // Scale factor are calculated
            double scale_width = CurrentAutoScaleDimensions.Width / 6F;
            double scale_height = CurrentAutoScaleDimensions.Height / 13F;

            bodyPan.Controls.Clear();
            splitContainer1.Panel1.BackgroundImage = Resources.wizard_step_7;

            // Canvas style title
            Label l_timedate = new Label
            {
                Text = MyResources.Wiz_LookAndFeel,
                Location = pointConverter(new Point(20, 10), scale_width, scale_height),
                Width = widthConverter(150, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 14F, FontStyle.Regular),
                ForeColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))))
            };
            bodyPan.Controls.Add(l_timedate);

            Label gTitle = new Label
            {
                Text = MyResources.Wiz_selGUI + ": ",
                Location = pointConverter(new Point(30, 50), scale_width, scale_height),
                Width = widthConverter(450, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(gTitle);

            // Add your preview image here
            previewImage = new PictureBox
            {
                Image = Resources.Preview_Dark_standard,
                Location = pointConverter(new Point(190, 95), scale_width, scale_height),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Size = new Size(widthConverter(400, scale_width), heightConverter(270, scale_height)),
                BorderStyle = BorderStyle.Fixed3D
            };
            bodyPan.Controls.Add(previewImage);

            // Add PageRatio selection here
            if (LineType == LineTypeEnum.ProLine)
            {
                Label g4 = new Label
                {
                    Text = MyResources.Wiz_GUI_pageRatio + ": ",
                    Location = pointConverter(new Point(30, 100), scale_width, scale_height),
                    Width = widthConverter(150, scale_width),
                    Height = heightConverter(25, scale_height),
                    Font = new Font(Font.FontFamily.Name, 10.5F)
                };
                bodyPan.Controls.Add(g4);

                pageRatioCombo = new ComboBox
                {
                    Location = pointConverter(new Point(40, 130), scale_width, scale_height),
                    Size = new Size(widthConverter(90, scale_width), heightConverter(100, scale_height))
                };
                pageRatioCombo.Items.Add(MyResources.PageInt_standard);
                pageRatioCombo.Items.Add(MyResources.PageInt_wide);
                pageRatioCombo.Items.Add(MyResources.PageInt_envision);
                pageRatioCombo.Items.Add(MyResources.PageInt_balanced); // Added 1024x607
                pageRatioCombo.SelectedIndexChanged += pageRatioCombo_Click;
                pageRatioCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                // Fires pageRatioCombo_Click at once. On a first visit intThemeCombo is still null
                // and setGUIpicture skips the preview, so the theme assignment below is what
                // updates it.
                pageRatioCombo.SelectedIndex = idx_AspectRatio;

                bodyPan.Controls.Add(pageRatioCombo);

                PictureBox help = new PictureBox
                {
                    Image = Resources.help,
                    Location = pointConverter(new Point(135, 130), scale_width, scale_height),
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    Size = new Size(widthConverter(18, scale_width), heightConverter(18, scale_height)),
                    BorderStyle = BorderStyle.None
                };
                help.MouseClick += helpImage_Click;
                bodyPan.Controls.Add(help);
            }

            // Add theme selection here
            Label g3 = new Label
            {
                Text = MyResources.Wiz_GUI_theme + ": ",
                Location = pointConverter(new Point(30, 180), scale_width, scale_height),
                Width = widthConverter(100, scale_width),
                Height = heightConverter(25, scale_height),
                Font = new Font(Font.FontFamily.Name, 10.5F)
            };
            bodyPan.Controls.Add(g3);

            intThemeCombo = new ComboBox
            {
                Location = pointConverter(new Point(40, 210), scale_width, scale_height),
                Size = new Size(widthConverter(90, scale_width), heightConverter(190, scale_height))
            };
            intThemeCombo.Items.Add(MyResources.Wiz_GUI_darkTheme);
            intThemeCombo.Items.Add(MyResources.Wiz_GUI_lightTheme);

            bodyPan.Controls.Add(intThemeCombo);
            intThemeCombo.SelectedIndexChanged += intThemeCombo_Click;
            intThemeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Fires intThemeCombo_Click, which sets the theme and redraws the preview for the
            // chosen ratio.
            intThemeCombo.SelectedIndex = idx_ThemeColor;
            bodyPan.Controls.Add(intThemeCombo);

            pageRatioCombo.Focus();
        }

        //gestione pulsanti
        private bool CloseStep1()
        {
            // first check name: not empty, valid file system name.
            bool check = false;
            if (bodyPan.Controls.Count >= 2)
            {
                TextBox temp = (TextBox)bodyPan.Controls["nomeProg"];
                // The grey placeholder counts as no name, as it does for the comments below.
                _projectName = temp.Text == MyResources.wiz_projName ? string.Empty : temp.Text;
                if (_projectName == string.Empty || string.IsNullOrWhiteSpace(_projectName))
                {
                    MessageBox.Show(this, MyResources.Conf_name_empty, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A space is let through here because the spaces are replaced just below.
                FileSystemFilePathValidator validator = new FileSystemFilePathValidator(true, true, _projectName, new List<char>() { ' ' });
                if (validator.IsValid(out string message, out _) != true)
                {
                    MessageBox.Show(this, message, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // For example, 'My Plant & Co' becomes 'My_Plant___Co'.
                _projectName = _projectName.Replace(" ", "_").Replace("&", "_");
                string firstChar = _projectName.Substring(0, 1);
                short num = 0;
                // Only a digit parses as a one-character short, so '2Plant' is refused while
                // '-Plant' passes this check.
                if (short.TryParse(firstChar, out num))
                {
                    MessageBox.Show(this, MyResources.Conf_name_num, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Case-insensitive, and only for names longer than 3 characters: 'XmlPlant' is
                // refused, but 'xml' alone is not.
                if (_projectName.Length > 3 && _projectName.Substring(0, 3).ToLower() == "xml")
                {
                    MessageBox.Show(this, MyResources.Conf_name_xml, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Checked with the underscored name, so 'My Plant' is refused when a My_Plant
                // folder already exists.
                if (System.IO.Directory.Exists(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory + "\\" + _projectName))
                {
                    MessageBox.Show(this, MyResources.Conf_name_already_in, MyResources.MessageBox_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                nomeProgetto = _projectName;
                // second check comments: may be empty
                TextBox temp1 = (TextBox)bodyPan.Controls["commentiProg"];
                // The placeholder counts as no comment. The result is also kept in
                // commentiProgetto so fine_Click and DrawStep1 can restore it.
                if (temp1.Text == MyResources.Wiz_projDesc)
                    comments = string.Empty;
                else
                    comments = temp1.Text;
                commentiProgetto = comments;
                check = true;
            }
            return check;
        }

        /// <summary>
        /// Validates page 2 for the chosen line type. For ProLine it reads the checked radio into
        /// tipoServer, builds _CfgLicense from the serial text and that type, and refuses a missing
        /// server choice. The serial is then checked, but an empty, malformed or mismatching serial
        /// only warns and the step still succeeds. For TrendLine at least one device count must be
        /// above zero.
        /// </summary>
        private bool CloseStep2()
        {
            if (LineType == LineTypeEnum.ProLine)
            {
                // Fewer than five controls means the server page isn't drawn.
                if (bodyPan.Controls.Count >= 5)
                {
                    //questa verifica serve per scegliere quale server è stato scelto
                    RadioButton cst = (RadioButton)bodyPan.Controls["Compact"];
                    if (cst.Checked == true)
                    {
                        tipoServer = ServerSerialHelper.ServerType.TripleLo120;
                    }

                    cst = (RadioButton)bodyPan.Controls["Micro"];
                    if (cst.Checked == true)
                    {
                        tipoServer = ServerSerialHelper.ServerType.Micro;
                    }

                    cst = (RadioButton)bodyPan.Controls["Envision"];
                    if (cst.Checked == true)
                    {
                        tipoServer = ServerSerialHelper.ServerType.Envision;
                    }

                    cst = (RadioButton)bodyPan.Controls["Rack"];
                    if (cst.Checked == true)
                    {
                        tipoServer = ServerSerialHelper.ServerType.Pg1;
                    }

                    cst = (RadioButton)bodyPan.Controls["Brickbox"];
                    if (cst.Checked == true)
                    {
                        tipoServer = ServerSerialHelper.ServerType.Brickbox;
                    }

                    // Built before the None check from the serial text as typed, even when that
                    // text is empty.
                    _CfgLicense = new LicensesManager(((TextBox)(bodyPan.Controls["numSerie"])).Text, tipoServer);
                    // if not select any server, it is show an alert error
                    if (tipoServer == ServerSerialHelper.ServerType.None)
                    {
                        MessageBox.Show(this, MyResources.ServerTypeEmpty, MyResources.MessageBox_error,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            if (LineType == LineTypeEnum.ProLine)
            {
                // Seriale
                TextBox temp = (TextBox)bodyPan.Controls["numSerie"];

                if (string.IsNullOrWhiteSpace(temp.Text))
                {
                    WizardMessage message = new WizardMessage(MyResources.SerialEmpty, MyResources.Wiz_warning);
                    message.ShowDialog();
                }

                // A well-formed serial whose decoded server type differs from the selected one
                // only warns. The step still succeeds with the selected type.
                ServerSerialHelper serial = new ServerSerialHelper(temp.Text);
                if (serial.IsCorrectSerialNumber)
                {
                    if (_CfgLicense.ServerType != serial.DeciperServerType)
                    {
                        MessageBox.Show(this, MyResources.WarningWrongServerSelected, MyResources.Wiz_warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(temp.Text))
                    {
                        MessageBox.Show(this, MyResources.WarningWrongSerialPattern, MyResources.Wiz_warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Stored as typed, whatever the warnings above said.
                numSerie = temp.Text;
            }

            if(LineType == LineTypeEnum.TrendLine)
            {
                bool containsTrendLineDevice = false;
                // Passes as soon as any count is above zero. For example, counts {0, 2, 0} pass,
                // while all zeros or an empty dictionary fail.
                foreach(KeyValuePair<string, int> amount in this.AmountOfTrendLineDevices)
                {
                    containsTrendLineDevice |= amount.Value > 0;
                }

                if (!containsTrendLineDevice)
                {
                    MessageBox.Show(this, MyResources.WarningWrongDeviceQuantity, MyResources.Wiz_warning,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the network boxes into the fields. It succeeds in every case except a port that
        /// is not an integer. A missing local or external address shows a single warning after both
        /// are read. The null checks let it run when the boxes aren't in bodyPan; then nothing is
        /// changed.
        /// </summary>
        private bool CloseStep3()
        {
            bool presenceControl = false;
            // Ext IP addr
            TextBox temp = (TextBox)bodyPan.Controls["ext_ip_addr"];
            if (temp != null)
            {
                if (temp.Text != "")
                    extIPAddr = temp.Text;
                else
                    presenceControl = true;
            }

            //Ext port
            temp = (TextBox)bodyPan.Controls["ext_port"];
            if (temp != null)
            {
                if (temp.Text != "")
                {
                    //Parsing of the number
                    if (!int.TryParse(temp.Text, out extPort))
                    {
                        MessageBox.Show(this, MyResources.ExtPort_invalid, MyResources.MessageBox_error,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                    extPort = 7550;
                //Default port for ipServer (this port is also opened for loDisp connection)
            }

            //Local IP Address
            temp = (TextBox)bodyPan.Controls["loc_ip_addr"];
            if (temp != null)
            {
                if (temp.Text != "")
                    locIPAddr = temp.Text;
                else
                    presenceControl = true;
            }

            // Print a warning if there's no Ext ip address or loc IP Addr
            if (presenceControl)
            {
                WizardMessage message = new WizardMessage(MyResources.Ext_ip_addr_empty, MyResources.Wiz_warning);
                message.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Reads page 4 into latitude, longitude, location and timeServer and always returns true.
        /// An empty location only shows a warning.
        /// </summary>
        private bool CloseStep4()
        {
            // geolocation
            TextBox temp = (TextBox)bodyPan.Controls["latitude"];
            if (temp != null)
            {
                if (string.IsNullOrWhiteSpace(temp.Text))
                    latitude = 0;
                else
                {
                    double tmp;
                    // The Float style allows a sign, decimal point, exponent and surrounding
                    // spaces, more than the typing filter does. The current culture is tried
                    // before the invariant one, so '45,5' in a decimal-comma culture gives 45.5.
                    // The result is rounded to 4 places, and empty or unparseable text gives 0.
                    if (double.TryParse(temp.Text
                                        , System.Globalization.NumberStyles.Float
                                        , System.Globalization.CultureInfo.CurrentCulture
                                        , out tmp)
                        || double.TryParse(temp.Text
                                            , System.Globalization.NumberStyles.Float
                                            , System.Globalization.CultureInfo.InvariantCulture
                                            , out tmp))
                        latitude = Math.Round(tmp, 4);
                    else
                        latitude = 0;
                }
            }
            temp = (TextBox)bodyPan.Controls["longitude"];
            if (temp != null)
            {
                if (string.IsNullOrWhiteSpace(temp.Text))
                    longitude = 0;
                else
                {
                    double tmp;
                    if (double.TryParse(temp.Text
                                            , System.Globalization.NumberStyles.Float
                                            , System.Globalization.CultureInfo.CurrentCulture
                                            , out tmp)
                        || double.TryParse(temp.Text
                                            , System.Globalization.NumberStyles.Float
                                            , System.Globalization.CultureInfo.InvariantCulture
                                            , out tmp))
                        longitude = Math.Round(tmp, 4);
                    else
                        longitude = 0;
                }
            }

            TextBox locationText = (TextBox)bodyPan.Controls["location"];
            if (locationText != null)
            {
                if (string.IsNullOrWhiteSpace(locationText.Text))
                {
                    WizardMessage message = new WizardMessage(MyResources.LocationEmpty, MyResources.Wiz_warning);
                    message.ShowDialog();
                    location = "";
                }
                else
                {
                    // Exact-match invariant: if the Tag still carries the
                    // currently-displayed city name (i.e., the user has not
                    // edited the box after receiving a valid result from the
                    // UITypeEditor), the name from the Tag is used.
                    // Otherwise (free-form input or edited text), fall back
                    // to the user-typed string + the lat/lon text boxes.
                    string tag = locationText.Tag as string;
                    // latitude and longitude are already read from the boxes, so the stored
                    // location pairs the name with those box values, even when the boxes were
                    // edited after the lookup.
                    if (!string.IsNullOrEmpty(tag) &&
                        UIGeocodeAutocompleteCity.TryParseLocation(tag, out string tagName, out double tagLat, out double tagLon) &&
                        tagName == locationText.Text)
                    {
                        location = UIGeocodeAutocompleteCity.FormatLocation(tagName, latitude, longitude);
                    }
                    else
                    {
                        location = UIGeocodeAutocompleteCity.FormatLocation(locationText.Text, latitude, longitude);
                    }
                }
            }

            // Copied from the check box so DrawStep4 can restore it.
            CheckBox temp1 = (CheckBox)bodyPan.Controls["time_server"];
            if (temp1 != null)
                timeServer = temp1.Checked;
            return true;
        }

        /// <summary>
        /// Page 5 has nothing to read back, because btnUsers_Click already stores the edited
        /// privileges.
        /// </summary>
        private bool CloseStep5()
        {
            return true;
        }

        /// <summary>
        /// Reapplies the localized designer properties of the title and the five buttons for the
        /// current UI culture. avanti's text is replaced, so the step counter is missing until the
        /// next DrawStep call writes it again.
        /// </summary>
        public void UpdateForLanguage()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectWizard));

            resources.ApplyResources(this.titolo, "titolo");
            resources.ApplyResources(this.inizio, "inizio");
            resources.ApplyResources(this.avanti, "avanti");
            resources.ApplyResources(this.indietro, "indietro");
            resources.ApplyResources(this.fine, "fine");
            resources.ApplyResources(this.annulla, "annulla");
        }

        /// <summary>
        /// Finishes from any page after page 1. It saves the current page through its CloseStep
        /// method and stays put if that fails; pages 6 and 7 have none. Pages never visited keep
        /// their values from ClearAllItems or earlier visits. Only when
        /// CloseConfiguratorMainEntryPoint returns false does it close the wizard, restore
        /// _projectName and comments, add the project to the main tree and call WizardCompleted.
        /// </summary>
        private void fine_Click(object sender, System.EventArgs e)
        {
            // Check if any data shall be saved
            bool opRes;
            switch (stepMatching)
            {
                case 1:
                    opRes = CloseStep1();
                    if (!opRes) return;
                    break;
                case 2:
                    opRes = CloseStep2();
                    if (!opRes) return;
                    break;
                case 3:
                    opRes = CloseStep3();
                    if (!opRes) return;
                    break;
                case 4:
                    opRes = CloseStep4();
                    if (!opRes) return;
                    break;
                case 5:
                    opRes = CloseStep5();
                    if (!opRes) return;
                    break;
                default:
                    break;
            }
            bool newProject = false;
            if(!mainForm.CloseConfiguratorMainEntryPoint(newProject)){
                this.Close();
                _projectName = nomeProgetto;
                commonDefs.curr_project_dir = RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory;
                mainForm.proLineTreeView.Nodes.Add(_projectName);
                comments = commentiProgetto;
                mainForm.WizardCompleted();
            }
        }

        /// <summary>
        /// Discards the input. ClearAllItems resets every field, including _projectName, before the
        /// form closes.
        /// </summary>
        private void annulla_Click(object sender, System.EventArgs e)
        {
            this._projectName = null;
            this.ClearAllItems();
            this.Close();
        }

        /// <summary>
        /// Saves the current page, advances stepMatching and stepCount, and draws the next page,
        /// skipping pages by path. Traced paths: ProLine 1-2-3-4-5-6-7; ProLine with Brickbox
        /// 1-2-3-4-6 with totalStep 5; TrendLine 1-2-4-5 with totalStep 4. A failed CloseStep
        /// returns before anything moves.
        /// </summary>
        private void avanti_Click(object sender, System.EventArgs e)
        {
            switch (stepMatching)
            {
                case 1:
                    if (LineType == LineTypeEnum.TrendLine)
                    {
                        // Set before CloseStep1 runs, so even a rejected name leaves totalStep at
                        // 4 until DrawStep1 resets it.
                        totalStep = 4;
                    }
                    if (!CloseStep1()) return;
                    break;
                case 2:
                    if (!CloseStep2()) return;
                    if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                    {
                        totalStep = 5;
                    }
                    break;
                case 3:
                    if (!CloseStep3()) return;
                    break;
                case 4:
                    if (!CloseStep4()) return;
                    if(tipoServer == ServerSerialHelper.ServerType.Brickbox)
                    {
                        // Brickbox skips the users page: stepMatching becomes 5 here and 6 after
                        // the increment below, so the license page comes next.
                        this.stepMatching = 5;
                    }
                    break;
                case 5:
                    if (!CloseStep5()) return;
                    if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                    {
                        this.stepMatching = 6;
                    }
                    break;
                case 6:
                    break;
                default:
                    break;
            }

            stepMatching++;
            stepCount++;
            // TrendLine skips the network page. From page 2 the increment gives 3, raised here to
            // 4.
            if (LineType == LineTypeEnum.TrendLine && stepMatching == 3) stepMatching++;
            switch (stepMatching)
            {
                case 1:
                    DrawStep1();
                    break;
                case 2:
                    DrawStep2();
                    break;
                case 3:
                    DrawStep3();
                    break;
                case 4:
                    DrawStep4();
                    break;
                case 5:
                    DrawStep5();
                    break;
                case 6:
                    DrawStep6();
                    break;
                case 7:
                    DrawStep7();
                    break;
                default:
                    break;
            }

            // fine, inizio and indietro are available on every page except page 1.
            if (stepMatching <= 1)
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

            // avanti is disabled on the last page of each path: page 7 for ProLine, page 6 for
            // Brickbox and page 5 for TrendLine.
            if (stepMatching >= 7)
            {
                avanti.Enabled = false;
            }
            else
            {
                avanti.Enabled = true;
                if (tipoServer == ServerSerialHelper.ServerType.Brickbox && stepMatching >= 6) avanti.Enabled = false;
                if (LineType == LineTypeEnum.TrendLine && stepMatching >= 5) avanti.Enabled = false;
            }
        }

        /// <summary>
        /// Steps back without saving the page being left, undoing the skips of avanti_Click:
        /// TrendLine goes from 4 to 2 and Brickbox from 6 to 4. stepCount always drops by one,
        /// which matches the shorter paths. For example, Brickbox page 6 shown as (5/5) goes back
        /// to page 4 shown as (4/5).
        /// </summary>
        private void indietro_Click(object sender, System.EventArgs e)
        {
            stepCount--;
            stepMatching--;
            if(stepMatching == 3 && LineType == LineTypeEnum.TrendLine) stepMatching--;
            switch (stepMatching)
            {
                case 1:
                    DrawStep1();
                    break;
                case 2:
                    // Back on page 2 totalStep is set again for the line type, because leaving
                    // page 2 may pick another server. avanti_Click sets 5 again if Brickbox is
                    // chosen.
                    if (LineType == LineTypeEnum.TrendLine)
                    {
                        totalStep = 4;
                    }
                    else
                    {
                        totalStep = 7;
                    }
                    DrawStep2();
                    break;
                case 3:
                    DrawStep3();
                    break;
                case 4:
                    DrawStep4();
                    break;
                case 5:
                    // Reached when going back from Brickbox page 6: stepMatching drops from 5 to 4
                    // and page 4 is drawn.
                    if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                    {
                        stepMatching--;
                        DrawStep4();
                    }
                    else 
                    {
                        DrawStep5();
                    }
                    break;
                case 6:
                    if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                    {
                        stepMatching--;
                        DrawStep4();
                    }
                    else
                    {
                        DrawStep6();
                    }
                    break;
                case 7:
                    if (tipoServer == ServerSerialHelper.ServerType.Brickbox || LineType == LineTypeEnum.TrendLine)
                    {
                        stepMatching--;
                        DrawStep6();
                    }
                    else
                    {
                        DrawStep7();
                    }
                    break;
                default:
                    break;
            }

            avanti.Enabled = true;
            if (stepMatching <= 1)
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
        /// Jumps to page 1 without saving anything. DrawStep1 resets the counter to (1/7) and
        /// disables fine, inizio and indietro.
        /// </summary>
        private void inizio_Click(object sender, System.EventArgs e)
        {
            stepMatching = 1;
            DrawStep1();
            inizio.Enabled = false;
            indietro.Enabled = false;
            avanti.Enabled = true;
        }

        /// <summary>
        /// Opens the license editor on _CfgLicense and, after OK, redraws page 6 so the list shows
        /// the edited license.
        /// </summary>
        private void btnLicense_Click(object sender, System.EventArgs e)
        {
            MyLicenseEditor licEditor;
            if (tipoServer == ServerSerialHelper.ServerType.Brickbox)
                licEditor = new MyLicenseEditor(_CfgLicense);
            else 
                licEditor = new MyLicenseEditor(_CfgLicense);
            if (licEditor.ShowDialog() == DialogResult.OK)
            {
                DrawStep6();
            }
        }

        /// <summary>
        /// Copies the latest location, project name and serial into projPrivileges, creating it on
        /// first use, and opens the group and user editor. The editor's privileges are taken back
        /// however the dialog closes, then page 5 is redrawn from them.
        /// </summary>
        private void btnUsers_Click(object sender, System.EventArgs e)
        {
            if (projPrivileges == null)
                projPrivileges = new PrivilegesObj(location, numSerie, nomeProgetto);
            else
            {
                projPrivileges.location = this.location;
                projPrivileges.plantName = this.nomeProgetto;
                projPrivileges.serverSerial = this.numSerie;
            }
            MyGroupUserEditor usrEditor = new MyGroupUserEditor(projPrivileges);
            usrEditor.Populate();
            usrEditor.ShowDialog();
            this.projPrivileges = usrEditor.getPrivileges();
            DrawStep5();
        }

        /// <summary>
        /// Saves the chosen index and sets the main form's working area: standard is 1024x703, wide
        /// 1024x511, envision 1024x535 and balanced 1024x607. Items are matched by their localized
        /// text, and a text matching none of them gives 0x0.
        /// </summary>
        private void pageRatioCombo_Click(Object sender, System.EventArgs e)
        {
            idx_AspectRatio = pageRatioCombo.SelectedIndex;
            string selectedAspectRatio = pageRatioCombo.SelectedItem.ToString();
            int height=0, width=0;
            if (selectedAspectRatio == MyResources.PageInt_standard)
            {
                width = 1024;
                height = 703;
            }
            else if (selectedAspectRatio == MyResources.PageInt_wide)
            {
                width = 1024;
                height = 511;
            }
            else if (selectedAspectRatio == MyResources.PageInt_envision)
            {
                width = 1024;
                height = 535;
            }
            else if (selectedAspectRatio == MyResources.PageInt_balanced)
            {
                width = 1024;
                height = 607;
            }

            mainForm.WorkingAreaViewSize = new Size(width, height);
            setGUIpicture();
        }

        private void intThemeCombo_Click(Object sender, System.EventArgs e)
        {
            // Theme 0 when the dark item is chosen and 1 for any other item, written straight into
            // the static Form1.currentTheme.
            Form1.currentTheme = intThemeCombo.SelectedItem.ToString() == MyResources.Wiz_GUI_darkTheme ? 0 : 1;
            setGUIpicture();
        }

        /// <summary>
        /// Picks one of eight preview images from the theme and ratio choices. It needs both
        /// combos; when either field is null, the preview is left as it is.
        /// </summary>
        private void setGUIpicture()
        {
            if (intThemeCombo != null) 
            {
                if (pageRatioCombo != null)
                {
                    bool lightTheme = intThemeCombo.SelectedItem.ToString() == MyResources.Wiz_GUI_darkTheme ? false : true;
                    string selectedAspectRatio = pageRatioCombo.SelectedItem.ToString();
                    if (!lightTheme)
                    {
                        if (selectedAspectRatio == MyResources.PageInt_standard)
                            previewImage.Image = Resources.Preview_Dark_standard;
                        else if (selectedAspectRatio == MyResources.PageInt_wide)
                            previewImage.Image = Resources.Preview_Dark_wide;
                        else if (selectedAspectRatio == MyResources.PageInt_envision)
                            previewImage.Image = Resources.Preview_Dark_envision;
                        else if (selectedAspectRatio == MyResources.PageInt_balanced)
                            previewImage.Image = Resources.Preview_Dark_balanced;
                    }
                    else
                    {
                        if (selectedAspectRatio == MyResources.PageInt_standard)
                            previewImage.Image = Resources.Preview_White_standard;
                        else if (selectedAspectRatio == MyResources.PageInt_wide)
                            previewImage.Image = Resources.Preview_White_wide;
                        else if (selectedAspectRatio == MyResources.PageInt_envision)
                            previewImage.Image = Resources.Preview_White_envision;
                        else if (selectedAspectRatio == MyResources.PageInt_balanced)
                            previewImage.Image = Resources.Preview_White_balanced;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the aspect ratio help picture in a fixed 517 by 380 tool window, centred on the
        /// screen and modal until closed.
        /// </summary>
        private void helpImage_Click(object sender, EventArgs e)
        {
            Form window = new Form
            {
                Text = MyResources.Wiz_AspectRatio,
                Size = new Size(517, 380),
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen
            };

            PictureBox imageDisplay = new PictureBox
            {
                Image = Resources.wizard_aspect_ratio,
                Location = new Point(0, 0),
                Size = new Size(500, 340),
                SizeMode = PictureBoxSizeMode.StretchImage,
                BorderStyle = BorderStyle.None
            };

            window.Controls.Add(imageDisplay);

            window.ShowDialog();
        }

        #endregion
    }

}
