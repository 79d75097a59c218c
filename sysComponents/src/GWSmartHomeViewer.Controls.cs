/*
 * Provides the Windows Forms pieces of a smart home hub viewer. These are a layout-refresh handler
 * on the viewer form, two small user controls that raise an event when their button is pressed,
 * and a tree node that fills itself with one child per hub channel. The command control sends the
 * typed text with its event, while the toggle control sends only itself. The tree node reads
 * everything from HubInstance.GatewayHub, so HubInstance must be assigned before any populate
 * method runs. Every child node it adds stores its FunctionChannel in Tag, so selection handlers
 * can get the channel back from the node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using GW_Models;
using sysComponents.Resources;


namespace sysComponents
{
    public partial class GWSmartHomeViewer : Form
    {
        public delegate void SelectDeviceDelegate(ZigbeeGenericChannel channel);

        private enum ServerStatus
        {
            Unknown = 0,
            Connected = 1,
            Disconnected = 2
        }

        public delegate void DelegateStopLocalize();

        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to any event that should force
        /// the properties tab to lay out its children again.
        /// </summary>
        private void RefreshPropertiesLayout(object sender, EventArgs e)
        {
            tabPageProperties.PerformLayout();
        }
    }
    /// <summary>
    /// Text box plus button; pressing the button hands the typed text to onButtonClicked
    /// subscribers.
    /// </summary>
    public class GWSmartHomeCommand : UserControl
    {
        private IContainer components;

        private TextBox txtCommand;

        private Button btnCommand;
        private Panel plCommand;

        /// <summary>
        /// Empty text shows a message owned by commonDefs.main_form and returns without raising the
        /// event. Whitespace-only text is not empty and passes through. Invoke is called directly,
        /// so a handler has to be attached before the button can be pressed.
        /// </summary>
        private void btnCommand_Click(object sender, EventArgs e)
        {
            if (txtCommand.Text == "")
            {
                MessageBox.Show(commonDefs.main_form, SysGWSmartHomeCustomLanguages.commandValid);
                return;
            }
            this.onButtonClicked.Invoke(this, txtCommand.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is docked left at 131 pixels wide. The button starts at x 134, is 200 wide
        /// and stretches with the panel, and the panel fills the 334 by 29 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.btnCommand = new System.Windows.Forms.Button();
            this.plCommand = new System.Windows.Forms.Panel();
            this.plCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCommand
            // 
            this.txtCommand.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCommand.Location = new System.Drawing.Point(3, 3);
            this.txtCommand.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(131, 24);
            this.txtCommand.TabIndex = 1;
            // 
            // btnCommand
            // 
            this.btnCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommand.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCommand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCommand.Location = new System.Drawing.Point(134, 3);
            this.btnCommand.Name = "btnCommand";
            this.btnCommand.Size = new System.Drawing.Size(200, 26);
            this.btnCommand.TabIndex = 0;
            this.btnCommand.Text = "btnCommand";
            this.btnCommand.UseVisualStyleBackColor = true;
            this.btnCommand.Click += new System.EventHandler(this.btnCommand_Click);
            // 
            // plCommand
            // 
            this.plCommand.Controls.Add(this.btnCommand);
            this.plCommand.Controls.Add(this.txtCommand);
            this.plCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plCommand.Location = new System.Drawing.Point(0, 0);
            this.plCommand.Name = "plCommand";
            this.plCommand.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.plCommand.Size = new System.Drawing.Size(334, 29);
            this.plCommand.TabIndex = 3;
            // 
            // GWSmartHomeCommand
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.plCommand);
            this.Name = "GWSmartHomeCommand";
            this.Size = new System.Drawing.Size(334, 29);
            this.plCommand.ResumeLayout(false);
            this.plCommand.PerformLayout();
            this.ResumeLayout(false);

        }

        public event ButtonClicked onButtonClicked;

        /// <summary>
        /// The caption is set after InitializeComponent because the designer code writes the
        /// placeholder "btnCommand" into the button text.
        /// </summary>
        public GWSmartHomeCommand(string btnText)
        {
            InitializeComponent();
            btnCommand.Text = btnText;
        }

        /// <summary>
        /// value carries the text box contents at the moment of the click.
        /// </summary>
        public delegate void ButtonClicked(object sender, string value);
    }
    /// <summary>
    /// A single button that fills the control and reports presses without any value.
    /// </summary>
    public class GWSmartHomeToggleCommand : UserControl
    {
        private IContainer components;

        private Button btnToggle;

        private Panel plToggle;

        /// <summary>
        /// The control itself is passed as sender, so a handler can tell which of several toggles
        /// was pressed. As with the command control, a subscriber must exist before a click.
        /// </summary>
        private void btnToggle_Click(object sender, EventArgs e)
        {
            this.onButtonClicked.Invoke(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnToggle = new Button();
            plToggle = new Panel();
            plToggle.SuspendLayout();
            SuspendLayout();
            // 
            // btnToggle
            // 
            btnToggle.AutoSize = true;
            btnToggle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnToggle.Dock = DockStyle.Fill;
            btnToggle.ImeMode = ImeMode.NoControl;
            btnToggle.Location = new Point(0, 0);
            btnToggle.Margin = new Padding(1);
            btnToggle.Name = "btnToggle";
            btnToggle.Size = new Size(334, 29);
            btnToggle.TabIndex = 0;
            btnToggle.Text = "btnToggle";
            btnToggle.UseVisualStyleBackColor = true;
            btnToggle.Click += btnToggle_Click;
            // 
            // plToggle
            // 
            plToggle.AutoSize = true;
            plToggle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            plToggle.Controls.Add(btnToggle);
            plToggle.Dock = DockStyle.Fill;
            plToggle.Location = new Point(0, 0);
            plToggle.Name = "plToggle";
            plToggle.Size = new Size(334, 29);
            plToggle.TabIndex = 2;
            // 
            // GWSmartHomeToggleCommand
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(plToggle);
            Name = "GWSmartHomeToggleCommand";
            Size = new Size(334, 29);
            plToggle.ResumeLayout(false);
            plToggle.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        public event ButtonClicked onButtonClicked;

        /// <summary>
        /// The caption replaces the designer placeholder "btnToggle".
        /// </summary>
        public GWSmartHomeToggleCommand(string btnText)
        {
            InitializeComponent();
            btnToggle.Text = btnText;
        }

        public delegate void ButtonClicked(object sender);
    }
    /// <summary>
    /// Tree node that acts as the hub root and fills its children from HubInstance.
    /// </summary>
    public class GWSmartHomeTreeNode : TreeNode
    {
        public SysGWSmartHomeHub HubInstance;

        /// <summary>
        /// Dispatches on viewMode; any other view mode leaves the node unchanged. channelOnly is
        /// only passed on in supervision view.
        /// </summary>
        public void PopulateTreeNode(SysGWSmartHomeUtility.PopulateMode mode, bool channelOnly = false, SysGWSmartHomeUtility.GWSmartHomeViewMode viewMode = SysGWSmartHomeUtility.GWSmartHomeViewMode.SupervisionView, SysGWSmartHomeUtility.GWSmartHomeFilter filter = SysGWSmartHomeUtility.GWSmartHomeFilter.All)
        {
            switch (viewMode)
            {
                case SysGWSmartHomeUtility.GWSmartHomeViewMode.SupervisionView:
                    PopulateNodeByView(mode, channelOnly, filter);
                    break;
                case SysGWSmartHomeUtility.GWSmartHomeViewMode.Channel:
                    PopulateNodeByChannel(mode, filter);
                    break;
            }
        }

        /// <summary>
        /// Lazy depth-first, pre-order walk. For A with children B and C, where B has child D, it
        /// yields A, B, D, C. A null collection yields nothing.
        /// </summary>
        public IEnumerable<TreeNode> CollectNodes(TreeNodeCollection nodes)
        {
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    yield return node;
                    foreach (TreeNode c in CollectNodes(node?.Nodes))
                    {
                        yield return c;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one node per channel, labelled by Id, and checks it when its Id is in
        /// selectedChannels. Existing children are not cleared, so repeated calls append.
        /// </summary>
        public void PopulateTreeNode(List<FunctionChannel> channels, List<string> selectedChannels = null)
        {
            foreach (FunctionChannel channel in channels)
            {
                TreeNode node = new TreeNode(channel.Id);
                node.ImageKey = "input";
                node.SelectedImageKey = "input";
                node.Tag = channel;
                if (selectedChannels != null && selectedChannels.Contains(channel.Id))
                {
                    node.Checked = true;
                }
                Nodes.Add(node);
            }
        }

        public void DeleteTreeNode()
        {
            Nodes.Clear();
        }

        /// <summary>
        /// Uses the icon's file name without extension as the image key, so "images/dimmer.png"
        /// becomes "dimmer". A "SmartPlate" name, or a string that is not a well-formed relative
        /// URI, falls back to "driving_unit".
        /// </summary>
        private string GetImageName(string icon)
        {
            string text = Path.GetFileNameWithoutExtension(icon);
            if (text == "SmartPlate" || !Uri.IsWellFormedUriString(icon, UriKind.Relative))
            {
                text = "driving_unit";
            }
            return text;
        }

        /// <summary>
        /// The second non-empty path segment is the channel index, so "/ch/3" splits to ["ch","3"]
        /// and returns project.Channels[3]. A path with fewer than two segments, or a non-numeric
        /// second segment, throws.
        /// </summary>
        public FunctionChannel GetChannelFromElement(Element el, GWHub project)
        {
            string[] array = el.Channel.Path.Split(new char[1] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            array.First();
            int index = int.Parse(array.Skip(1).First());
            return project.Channels[index];
        }

        /// <summary>
        /// Builds a FunctionChannel per green power device, with an Id made from GpdDevice and a
        /// Description taken from the device name setting.
        /// </summary>
        public List<FunctionChannel> GetBatterylessChannels()
        {
            int num = 0;
            List<FunctionChannel> list = new List<FunctionChannel>();
            foreach (GreenPowerDevice greenPowerDevice in HubInstance.GatewayHub.GreenPowerDevices)
            {
                // FirstOrDefault's result is dereferenced directly, so each device needs a
                // GPDeviceName setting with a non-null value.
                string text = greenPowerDevice.Settings.FirstOrDefault((Setting s) => s.Name == "GPDeviceName").Value.ToString();
                greenPowerDevice.Settings.FirstOrDefault((Setting s) => s.Name == "GPDeviceRoom").Value.ToString();
                list.Add(new FunctionChannel
                {
                    Id = $"GP_{greenPowerDevice.GpdDevice}_GreenPower_0_0_{num}",
                    Description = text
                });
            }
            return list;
        }

        /// <summary>
        /// Only the mode with value 0 clears existing children first; other modes append to them.
        /// </summary>
        public void PopulateNodeByChannel(SysGWSmartHomeUtility.PopulateMode mode, SysGWSmartHomeUtility.GWSmartHomeFilter filter = SysGWSmartHomeUtility.GWSmartHomeFilter.All, List<FunctionChannel> source = null)
        {
            if (mode == 0)
            {
                Nodes.Clear();
            }
            base.Text = "Zenbeto Smart Home Hub";
            base.ImageKey = "home";
            base.SelectedImageKey = "home";
            List<FunctionChannel> list = null;
            // A negative filter takes every channel, or only those whose exact runtime type is in
            // SENSOR_TYPES when mode is Sensors. Any other filter keeps the FunctionChannels whose
            // Category equals the filter as an integer.
            list = ((filter < 0) ? ((mode != SysGWSmartHomeUtility.PopulateMode.Sensors) ? HubInstance.GatewayHub.Channels.ToList() : (from x in HubInstance.GatewayHub.Channels
                                                                                                                                    where SysGWSmartHomeUtility.SENSOR_TYPES.Contains(x.GetType())
                                                                                                                                    select x).ToList()) : (from a in HubInstance.GatewayHub.Channels.OfType<FunctionChannel>()
                                                                                                                                                           where (int)a.Category == (int)filter
                                                                                                                                                           select a).ToList());
            foreach (FunctionChannel my_channel in list)
            {
                // When source is given, only channels whose Id appears in it are added. Scene
                // virtual actuators are always skipped.
                if (source == null || source.Any((FunctionChannel s) => s.Id == my_channel.Id))
                {
                    if (my_channel is SceneVirtualActuator)
                    {
                        continue;
                    }
                    TreeNode treeNode = new TreeNode(my_channel.Id);
                    treeNode.ImageKey = "input";
                    treeNode.SelectedImageKey = "input";
                    treeNode.Tag = my_channel;
                    Nodes.Add(treeNode);
                }
            }
        }

        /// <summary>
        /// Sets the root's label, name and icons even when no hub is loaded. After that, a null
        /// GatewayHub leaves the children untouched.
        /// </summary>
        public void PopulateNodeByView(SysGWSmartHomeUtility.PopulateMode mode, bool channelOnly = false, SysGWSmartHomeUtility.GWSmartHomeFilter filter = SysGWSmartHomeUtility.GWSmartHomeFilter.All, List<FunctionChannel> source = null)
        {
            base.Text = "Zenbeto Smart Home Hub";
            base.Name = "GWSmartHome";
            base.ImageKey = "home";
            base.SelectedImageKey = "home";
            if (HubInstance.GatewayHub == null)
            {
                return;
            }
            List<FunctionChannel> batterylessChannels = GetBatterylessChannels();
            if (source == null)
            {
                source = HubInstance.GatewayHub?.Channels.OfType<FunctionChannel>().ToList();
            }
            // Batteryless mode lists only the green power channels with a fixed push-button icon.
            // Every other mode lists the hub's channels instead.
            if (mode != SysGWSmartHomeUtility.PopulateMode.Batteryless)
            {
                foreach (FunctionChannel item in source)
                {
                    // IoT hub channels and scene virtual actuators are left out of this view.
                    if (!(item is IotHubGenericChannel) && !(item is SceneVirtualActuator))
                    {
                        // The icon comes from the default image of the model of the channel's
                        // containing device, resolved against the same hub.
                        string defaultImage = GWModels.getModel(item.ContainingDevice.Get(HubInstance.GatewayHub).ModelName).DefaultImage;
                        AddChannel(item, defaultImage);
                    }
                }
                return;
            }
            foreach (FunctionChannel item2 in batterylessChannels)
            {
                AddBatteryless(item2, "pushbuttonico-4ch");
            }
        }

        /// <summary>
        /// The label combines description and Id through FormatChannelDisplayName. An empty icon
        /// string selects the generic "input" image.
        /// </summary>
        private void AddChannel(FunctionChannel channel, string ch_icon)
        {
            TreeNode treeNode = new TreeNode(SysGWSmartHomeUtility.FormatChannelDisplayName(channel.Description, channel.Id));
            if (ch_icon != "")
            {
                treeNode.ImageKey = GetImageName(ch_icon);
                treeNode.SelectedImageKey = GetImageName(ch_icon);
            }
            else
            {
                treeNode.ImageKey = "input";
                treeNode.SelectedImageKey = "input";
            }
            treeNode.Tag = channel;
            Nodes.Add(treeNode);
        }

        /// <summary>
        /// Same as AddChannel, except the label is the bare Description, which for green power
        /// channels is the device name.
        /// </summary>
        private void AddBatteryless(FunctionChannel channel, string ch_icon)
        {
            TreeNode treeNode = new TreeNode(channel.Description);
            if (ch_icon != "")
            {
                treeNode.ImageKey = GetImageName(ch_icon);
                treeNode.SelectedImageKey = GetImageName(ch_icon);
            }
            else
            {
                treeNode.ImageKey = "input";
                treeNode.SelectedImageKey = "input";
            }
            treeNode.Tag = channel;
            Nodes.Add(treeNode);
        }
    }
}
