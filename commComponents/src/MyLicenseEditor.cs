/*
 * Shows a checkbox tree of licence types and turns the checked boxes into a bit mask on a
 * LicensesManager. The constructor builds the controls, applies fonts, then calls populateForm,
 * which ticks each child node whose type already holds a stored licence. Two event handlers keep
 * the "all licences" root and its children in step, and a third shows the selected type's
 * description. OK ORs the Tags of the checked children into UserActiveLicenses, so the caller
 * reads the result from getLicense after the dialog closes with DialogResult.OK.
 */
using System.Windows.Forms;
using System;
using Utils;
using ServerMgr;

namespace commComponents
{

    public class MyLicenseEditor : Form
    {

        private Button okButton;
        private Button clearSelBtn;
        private Button cancelButton;
        private Label title;
        /// <summary>
        /// Description text for the selected child node, written by LicenseTree_AfterSelect and
        /// cleared when the root is selected.
        /// </summary>
        private Label description;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Manager that gives the stored-licence state when the tree is filled and receives the
        /// chosen mask on OK; getLicense returns this same object.
        /// </summary>
        private LicensesManager license;
        private Label LicenseWarnningMessage;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Two-level tree: one root tagged with the AllLicenses string and one child per licence
        /// type, each tagged with its CfgLicenseTypes value. The handlers find the root as
        /// Nodes[0].
        /// </summary>
        private TreeView LicensesTree;

        public MyLicenseEditor(LicensesManager licenseObj)
        {
            // Must run first, because the lines below write to the label and tree it creates.
            InitializeComponent();

            this.license = licenseObj;

            // Runs after InitializeComponent, so this text replaces the one set from the form's
            // resources.
            this.LicenseWarnningMessage.Text = Resources.strings.ImportLicensesGeolocationWarning;
            
            // Switches to Arial Unicode MS at the same point size only when that font is
            // installed; otherwise the designer font stays. Utilities.UpdateFont is called either
            // way.
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
            {
                this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size);
            }
            Utilities.UpdateFont(this);

            // Last step, because it reads this.license, which is assigned above.
            this.populateForm();
        }

        /// <summary>Edits a stored licence number for the given server type (its ServerSerialHelper.ServerType value).</summary>
        public MyLicenseEditor(CfgLicense license, int serverType, bool editable)
            : this(new LicensesManager(license.licenseNumber, string.Empty, (ServerSerialHelper.ServerType)serverType))
        {
        }

        /// <summary>
        /// Replaces the heading text that the form's resources set.
        /// </summary>
        public void setTitle(string text)
        {
            this.title.Text = text;
        }

        /// <summary>
        /// Returns the manager passed in, not a copy; after OK its UserActiveLicenses holds the
        /// mask built from the checked nodes.
        /// </summary>
        public LicensesManager getLicense()
        {
            return this.license;
        }

        /// <summary>
        /// Rebuilds the tree from scratch on each call, so repeated calls do not duplicate nodes.
        /// Each of the 19 children starts checked only if HasStoredLicense reports a stored licence
        /// of that type. The children use image index 1, the "key.ico" entry of imageList1.
        /// </summary>
        public void populateForm()
        {
            this.LicensesTree.Nodes.Clear();
            System.Windows.Forms.TreeNode allLicensesNode = new System.Windows.Forms.TreeNode(Resources.strings.AllLicenses);
            // The root's Tag is the display string itself; LicensesTree_AfterCheck recognises the
            // root by comparing Tag.ToString() with this string.
            allLicensesNode.Tag = Resources.strings.AllLicenses;
            this.LicensesTree.Nodes.Add(allLicensesNode);

            System.Windows.Forms.TreeNode sec = new System.Windows.Forms.TreeNode(Resources.strings.AlarmSys_Tit);
            sec.Tag = LicensesManager.CfgLicenseTypes.Security;
            sec.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Security);
            sec.ImageIndex = 1;
            sec.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(sec);
            System.Windows.Forms.TreeNode comm = new System.Windows.Forms.TreeNode(Resources.strings.Intercom_Tit);
            comm.Tag = LicensesManager.CfgLicenseTypes.Intercom;
            comm.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Intercom);
            comm.ImageIndex = 1;
            comm.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(comm);
            System.Windows.Forms.TreeNode pbx = new System.Windows.Forms.TreeNode(Resources.strings.PBX_Tit);
            pbx.Tag = LicensesManager.CfgLicenseTypes.DoorComPBX;
            pbx.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.DoorComPBX);
            pbx.ImageIndex = 1;
            pbx.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(pbx);
            System.Windows.Forms.TreeNode modb = new System.Windows.Forms.TreeNode(Resources.strings.Modbus_Tit);
            modb.Tag = LicensesManager.CfgLicenseTypes.Automation;
            modb.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Automation);
            modb.ImageIndex = 1;
            modb.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(modb);
            System.Windows.Forms.TreeNode ir = new System.Windows.Forms.TreeNode(Resources.strings.IR_Trans_Tit);
            ir.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.IRTrans);
            ir.ImageIndex = 1;
            ir.SelectedImageIndex = 1;
            ir.Tag = LicensesManager.CfgLicenseTypes.IRTrans;
            allLicensesNode.Nodes.Add(ir);
            System.Windows.Forms.TreeNode video = new System.Windows.Forms.TreeNode(Resources.strings.Audio_video_Tit);
            video.Tag = LicensesManager.CfgLicenseTypes.AudioVideo;
            video.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.AudioVideo);
            video.ImageIndex = 1;
            video.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(video);
            System.Windows.Forms.TreeNode report = new System.Windows.Forms.TreeNode(Resources.strings.Report_Tit);
            report.Tag = LicensesManager.CfgLicenseTypes.Reporting;
            report.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Reporting);
            report.ImageIndex = 1;
            report.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(report);
            System.Windows.Forms.TreeNode belridor = new System.Windows.Forms.TreeNode(Resources.strings.Belridor_Tit);
            belridor.Tag = LicensesManager.CfgLicenseTypes.Belridor;
            belridor.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Belridor);
            belridor.ImageIndex = 1;
            belridor.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(belridor);
            System.Windows.Forms.TreeNode hue = new System.Windows.Forms.TreeNode(Resources.strings.Hue_Tit);
            hue.Tag = LicensesManager.CfgLicenseTypes.Hue;
            hue.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Hue);
            hue.ImageIndex = 1;
            hue.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(hue);
            System.Windows.Forms.TreeNode myhome = new System.Windows.Forms.TreeNode(Resources.strings.MyHome_Tit);
            myhome.Tag = LicensesManager.CfgLicenseTypes.MyHome;
            myhome.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.MyHome);
            myhome.ImageIndex = 1;
            myhome.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(myhome);
            System.Windows.Forms.TreeNode weblight = new System.Windows.Forms.TreeNode(Resources.strings.Web_light_Tit);
            weblight.Tag = LicensesManager.CfgLicenseTypes.WebLight;
            weblight.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.WebLight);
            weblight.ImageIndex = 1;
            weblight.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(weblight);
            System.Windows.Forms.TreeNode webfull = new System.Windows.Forms.TreeNode(Resources.strings.Web_full_Tit);
            webfull.Tag = LicensesManager.CfgLicenseTypes.WebFull;
            webfull.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.WebFull);
            webfull.ImageIndex = 1;
            webfull.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(webfull);
            System.Windows.Forms.TreeNode zwave = new System.Windows.Forms.TreeNode(Resources.strings.Zwave_Tit);
            zwave.Tag = LicensesManager.CfgLicenseTypes.Zwave;
            zwave.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Zwave);
            zwave.ImageIndex = 1;
            zwave.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(zwave);
            System.Windows.Forms.TreeNode sonos = new System.Windows.Forms.TreeNode(Resources.strings.Sonos_Tit);
            sonos.Tag = LicensesManager.CfgLicenseTypes.Sonos;
            sonos.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Sonos);
            sonos.ImageIndex = 1;
            sonos.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(sonos);
            System.Windows.Forms.TreeNode voiceControl = new System.Windows.Forms.TreeNode(Resources.strings.VoiceControl_Tit);
            voiceControl.Tag = LicensesManager.CfgLicenseTypes.VoiceControl;
            voiceControl.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.VoiceControl);
            voiceControl.ImageIndex = 1;
            voiceControl.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(voiceControl);
            System.Windows.Forms.TreeNode viaVai1 = new System.Windows.Forms.TreeNode(Resources.strings.ViaVai1_Tit);
            viaVai1.Tag = LicensesManager.CfgLicenseTypes.ViaVai1;
            viaVai1.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.ViaVai1);
            viaVai1.ImageIndex = 1;
            viaVai1.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(viaVai1);
            System.Windows.Forms.TreeNode viaVai2 = new System.Windows.Forms.TreeNode(Resources.strings.ViaVai2_Tit);
            viaVai2.Tag = LicensesManager.CfgLicenseTypes.ViaVai2;
            viaVai2.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.ViaVai2);
            viaVai2.ImageIndex = 1;
            viaVai2.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(viaVai2);
            System.Windows.Forms.TreeNode viaVai3 = new System.Windows.Forms.TreeNode(Resources.strings.ViaVai3_Tit);
            viaVai3.Tag = LicensesManager.CfgLicenseTypes.ViaVai3;
            viaVai3.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.ViaVai3);
            viaVai3.ImageIndex = 1;
            viaVai3.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(viaVai3);
            System.Windows.Forms.TreeNode viaBacnet = new System.Windows.Forms.TreeNode(Resources.strings.Bacnet_Tit);
            viaBacnet.Tag = LicensesManager.CfgLicenseTypes.Bacnet;
            viaBacnet.Checked = this.license.HasStoredLicense(LicensesManager.CfgLicenseTypes.Bacnet);
            viaBacnet.ImageIndex = 1;
            viaBacnet.SelectedImageIndex = 1;
            allLicensesNode.Nodes.Add(viaBacnet);

            // Stays true only when no child is unchecked; the loop stops at the first unchecked
            // child.
            bool allLicensed = true;

            foreach (var node in allLicensesNode.Nodes)
            {

                if (((System.Windows.Forms.TreeNode)node).Checked == false)
                {
                    allLicensed = false;
                    break;
                }
            }
            if (allLicensed)
            {

                // The root is ticked only when every one of the 19 children holds a stored
                // licence. If even one is missing, the root stays unchecked and the children keep
                // their own states.
                this.LicensesTree.Nodes[0].Checked = true;
            }
            // Expands the root so every licence type is visible without clicking.
            this.LicensesTree.ExpandAll();
            allLicensesNode.ExpandAll();
        }

        /// <summary>
        /// Builds the controls and wires the Click, AfterCheck and AfterSelect handlers.
        /// ApplyResources reads each control's localized text, size and position from the form's
        /// resource file. The image list keys index 0 as "keys.ico" and index 1 as "key.ico".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyLicenseEditor));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.clearSelBtn = new System.Windows.Forms.Button();
            this.title = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.Label();
            this.LicensesTree = new System.Windows.Forms.TreeView();
            this.LicenseWarnningMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "keys.ico");
            this.imageList1.Images.SetKeyName(1, "key.ico");
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Image = global::commComponents.Properties.Resources.Ko_16px;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Image = global::commComponents.Properties.Resources.Ok_16px;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // clearSelBtn
            // 
            this.clearSelBtn.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.clearSelBtn, "clearSelBtn");
            this.clearSelBtn.Name = "clearSelBtn";
            this.clearSelBtn.UseVisualStyleBackColor = false;
            this.clearSelBtn.Click += new System.EventHandler(this.clearSelBtn_Click);
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";
            // 
            // description
            // 
            resources.ApplyResources(this.description, "description");
            this.description.Name = "description";
            // 
            // LicensesTree
            // 
            this.LicensesTree.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LicensesTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LicensesTree.CheckBoxes = true;
            resources.ApplyResources(this.LicensesTree, "LicensesTree");
            this.LicensesTree.ImageList = this.imageList1;
            this.LicensesTree.Name = "LicensesTree";
            this.LicensesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.LicensesTree_AfterCheck);
            this.LicensesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LicenseTree_AfterSelect);
            // 
            // LicenseWarnningMessage
            // 
            resources.ApplyResources(this.LicenseWarnningMessage, "LicenseWarnningMessage");
            this.LicenseWarnningMessage.Name = "LicenseWarnningMessage";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Controls.Add(this.clearSelBtn);
            this.panel2.Controls.Add(this.okButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.LicensesTree);
            this.panel3.Controls.Add(this.description);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // MyLicenseEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LicenseWarnningMessage);
            this.Controls.Add(this.title);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyLicenseEditor";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Nodes at Level &gt; 0 are the licence children, whose Tag can be cast to
        /// CfgLicenseTypes. The root at level 0 carries a string Tag, so it takes the other branch
        /// and only clears the description.
        /// </summary>
        private void LicenseTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // The root is excluded here because casting its string Tag to CfgLicenseTypes
                // would throw.
                if (e.Node.Level > 0)
                {
                    // Picks the description string that matches the node's licence type; a type
                    // missing from this chain leaves the previous text unchanged.
                    if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Security)
                    {
                        this.description.Text = Resources.strings.AlarmSys_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Intercom)
                    {
                        this.description.Text = Resources.strings.Intercom_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.DoorComPBX)
                    {
                        this.description.Text = Resources.strings.PBX_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.IRTrans)
                    {
                        this.description.Text = Resources.strings.IR_Trans_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.AudioVideo)
                    {
                        this.description.Text = Resources.strings.Audio_video_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Reporting)
                    {
                        this.description.Text = Resources.strings.Report_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Automation)
                    {
                        this.description.Text = Resources.strings.Modbus_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.WebLight)
                    {
                        this.description.Text = Resources.strings.Web_light_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.WebFull)
                    {
                        this.description.Text = Resources.strings.Web_full_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Hue)
                    {
                        this.description.Text = Resources.strings.Hue_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.MyHome)
                    {
                        this.description.Text = Resources.strings.MyHome_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Zwave)
                    {
                        this.description.Text = Resources.strings.Zwave_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Belridor)
                    {
                        this.description.Text = Resources.strings.Belridor_Descr;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.VoiceControl)
                    {
                        this.description.Text = Resources.strings.VoiceControl_Desc;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Sonos)
                    {
                        this.description.Text = Resources.strings.Sonos_Desc;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.ViaVai1)
                    {
                        this.description.Text = Resources.strings.ViaVai1_Desc;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.ViaVai2)
                    {
                        this.description.Text = Resources.strings.ViaVai2_Desc;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.ViaVai3)
                    {
                        this.description.Text = Resources.strings.ViaVai3_Desc;
                    }
                    else if ((LicensesManager.CfgLicenseTypes)e.Node.Tag == LicensesManager.CfgLicenseTypes.Bacnet)
                    {
                        this.description.Text = Resources.strings.Bacnet_Descr;
                    }
                }
                else if (!string.IsNullOrEmpty(this.description.Text))
                {
                    // Selecting the root clears any description left over from an earlier child
                    // selection.
                    this.description.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Builds the mask from scratch, so it reflects only the boxes checked now. Example: with
        /// only the Security and Hue children checked, lic = Security | Hue. With nothing checked,
        /// lic stays 0 and that zero is stored.
        /// </summary>
        private void okButton_Click(System.Object sender, System.EventArgs e)
        {
            ulong lic = 0;
            LicenseMessage message = new LicenseMessage();
            bool showMessage = false;

            // Only the root's children are read; the root's own check state does not add anything
            // to the mask.
            foreach (System.Windows.Forms.TreeNode node in LicensesTree.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    lic |= (ulong)node.Tag;
                }
            }
            if (showMessage)
            {
                message.ShowDialog();
            }
            // Written before DialogResult is set, so a caller checking for OK after ShowDialog
            // already sees the new mask.
            this.license.UserActiveLicenses = lic;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// UserActiveLicenses is not written here, so the manager keeps whatever mask it had before
        /// the dialog opened.
        /// </summary>
        private void cancelButton_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void clearSelBtn_Click(object sender, EventArgs e)
        {
            // TopNode is the first visible node; with the list scrolled to the top that is the
            // root, and unchecking it makes LicensesTree_AfterCheck uncheck every child.
            LicensesTree.TopNode.Checked = false;
        }
        
        /// <summary>
        /// Keeps the root and children consistent in both directions. Checking the root pushes its
        /// state down to all children. Checking a child sets the root to match only when all
        /// children now agree. The handler detaches itself around its own Checked writes, so those
        /// writes do not re-enter it and cascade further.
        /// </summary>
        private void LicensesTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                // Child Tags are enum values whose ToString gives the member name, so only the
                // root's string Tag matches here.
                if(e.Node.Tag.ToString() == Resources.strings.AllLicenses)
                {

                    // The tree is disabled and the handler detached while the children are set, so
                    // their 19 Checked changes do not each run the child branch below.
                    LicensesTree.Enabled = false;
                    LicensesTree.AfterCheck -= LicensesTree_AfterCheck;

                    foreach(var node in e.Node.Nodes)
                    {
                        ((TreeNode)node).Checked = e.Node.Checked;
                    }

                    LicensesTree.AfterCheck += LicensesTree_AfterCheck;
                    LicensesTree.Enabled = true;
                    return;
                }

                // Set when any child's state differs from the one just toggled, which means the
                // children are now mixed.
                bool different = false;

                foreach (var node in LicensesTree.Nodes[0].Nodes)
                {

                    if (((TreeNode)node).Checked != e.Node.Checked)
                    {
                        different = true;
                    }
                }

                // Detached so that writing the root's Checked below does not enter the root branch
                // and overwrite every child.
                LicensesTree.AfterCheck -= LicensesTree_AfterCheck;

                //children have differing values
                if (different)
                {
                    // Example: all 19 children checked, the user unchecks Sonos. The states now
                    // differ, so the root is unchecked, and with the handler detached the other 18
                    // stay checked.
                    if (LicensesTree.Nodes[0].Checked)
                    {
                        LicensesTree.Nodes[0].Checked = false;
                    }
                }
                else
                {
                    // All children now match the toggled one, so the root follows. Checking the
                    // last unchecked child ticks the root, and unchecking the last checked child
                    // clears it.
                    LicensesTree.Nodes[0].Checked = e.Node.Checked;
                }

                LicensesTree.AfterCheck += LicensesTree_AfterCheck;
            }    
        }
    }
}
