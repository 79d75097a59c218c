/*
 * Manages a hub's green power device settings in a WinForms dialog. On load it fetches a settings
 * list and a channel list from the server as JSON and shows one tree node per setting, with the
 * settings object kept in the node's Tag. Adding reads a QR code through BatterylessInfo and
 * extracts a device ID and security key from it. If an existing node matches both, that node is
 * opened for editing; otherwise BatterylessConf is opened for a new entry. Add and edit send the
 * result as JSON through the viewer's hub and then reload the viewer, while deletion calls the
 * server on a background task and updates the tree back on the UI thread.
 */
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sysComponents
{
    public partial class Batteryless : Form
    {

        #region Variables
       /// <summary>
       /// Owning viewer: every server request goes through its HubInstance and hub identifier, and
       /// it is dimmed and reloaded around edits.
       /// </summary>
       GWSmartHomeViewer viewer;
        /// <summary>
        /// Filled by CompileBindingList on load; it stays null if that request fails, and then the
        /// tree is left empty.
        /// </summary>
        List<GreenPowerSettings> batterylessList;
        /// <summary>
        /// Filled by CompileChannelList on load and handed to every BatterylessConf; it stays null
        /// if that request fails.
        /// </summary>
        List<ZigbeeGenericChannel> channelList;
        #endregion




        #region Constructor

        public Batteryless(GWSmartHomeViewer viewer)
        {
            InitializeComponent();
            this.viewer = viewer;
        }

        #endregion




        #region Properties

        public GWSmartHomeViewer Viewer
        {
            get { return viewer; }
        }
        #endregion



        #region Object methods

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            BatterylessInfo bInfo = new BatterylessInfo();
            DialogResult result;
            // Both this form and the viewer drop to 0.9 opacity while the modal QR dialog is open
            // and return to 1 once ShowDialog returns, whatever the result.
            Viewer.Opacity = 0.9;
            Opacity = 0.9;
            
            result = bInfo.ShowDialog(this);
            
            Viewer.Opacity = 1;
            Opacity = 1;

            if (result== DialogResult.OK)
            {
                BatterylessConf bConf;

                // The extracted device ID and security key are used only to look for an existing
                // entry; the new-entry dialog receives the raw QR code instead.
                BatterylessUtils.ExtractQRCodeInfo(bInfo.QRCode, out string deviceID, out string securityKey);

                // An entry counts as already present only when both device ID and security key
                // match; the first such node goes through the edit path and the add ends there.
                // Each Tag holds a GreenPowerSettings because every node is built by AddNode.
                foreach (TreeNode treeNode in tvBatteryless.Nodes)
                {
                    GreenPowerSettings gpSetting = treeNode.Tag as GreenPowerSettings;

                    if (gpSetting.GpdDevice == deviceID && gpSetting.SecurityKey == securityKey)
                    {
                        EditBatteryless(treeNode);
                        return;
                    }
                }

                // No match was found, so the configuration dialog is built from the channel list,
                // the size chosen in the info dialog and the QR code.
                bConf = new BatterylessConf(channelList, bInfo.size, bInfo.QRCode);
                bConf.BatterylessParent = this;

                if (bConf.ShowDialog(this) == DialogResult.OK)
                {
                    //Add in the tree view
                    tvBatteryless.Nodes.Add(
                        AddNode(bConf.gpSetting)
                        );

                    // Task.Run returns at once, so the default cursor is restored as soon as the
                    // save starts while SaveSettings runs on a thread-pool thread.
                    SysGWSmartHomeUtility.SetWaitingCursor();
                    Task.Run(() => SaveSettings(bConf.gpSetting));

                    SysGWSmartHomeUtility.SetDefaultCursor();
                }
            }
        }

        /// <summary>
        /// Serializes the settings with reference loops written out rather than rejected, sends the
        /// JSON with the hub identifier, and shows the server's response text on failure. It
        /// reloads the viewer in either case. It runs on a background thread from the add path and
        /// on the UI thread from the edit path.
        /// </summary>
        private void SaveSettings(GreenPowerSettings gpSettings)
        {
            JsonSerializerSettings getJsonSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Serialize };
            string gpJasonSettings = JsonConvert.SerializeObject(gpSettings,getJsonSettings);
            string response = "";

            if (!viewer.HubInstance.GWSmartHome.ServerRequest.SaveBatteryless(viewer.HubInstance.hubIdentifier, gpJasonSettings, ref response))
            {
                SysGWSmartHomeUtility.ShowServerError(this, response);
            }

            viewer.ReloadConfiguration(false, true, true, null, true);  
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if(tvBatteryless.SelectedNode != null)
            {      
                EditBatteryless(tvBatteryless.SelectedNode);
            }
        }

        /// <summary>
        /// Opens the configuration dialog preloaded with the node's settings. On OK the node takes
        /// the returned settings object and its name, and the save runs synchronously on the UI
        /// thread until the request and reload finish.
        /// </summary>
        private void EditBatteryless(TreeNode node)
        {
            GreenPowerSettings gpSetting = node.Tag as GreenPowerSettings;
            BatterylessConf bConf = new BatterylessConf(channelList, gpSetting);
            bConf.BatterylessParent = this;
            if (bConf.ShowDialog(this) == DialogResult.OK)
            {
                //Edit in the tree view
                node.Tag = bConf.gpSetting;
                node.Text = bConf.gpSetting.GreenPowerName;
                SaveSettings(bConf.gpSetting);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = tvBatteryless.SelectedNode;

            if (selectedNode== null)
                return;

            // The settings and the node are captured before the background task starts, and
            // deletion is keyed on the device ID alone.
            GreenPowerSettings gpSetting = selectedNode.Tag as GreenPowerSettings;

            SysGWSmartHomeUtility.SetWaitingCursor();

            Task.Run(() =>
            {
                string response = "";

                if (!viewer.HubInstance.GWSmartHome.ServerRequest.DeleteBatteryless(viewer.HubInstance.hubIdentifier, gpSetting.GpdDevice, ref response))
                {
                    SysGWSmartHomeUtility.ShowServerError(this, response);
                }
                else
                {
                    // The node is removed only when the server reports success and returns a
                    // non-empty response; BeginInvoke moves the tree change and the reload, which
                    // receives that response, back to the UI thread.
                    if (!String.IsNullOrEmpty(response))
                    {
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            selectedNode.Remove();
                            viewer.ReloadConfiguration(response, true, true, null, true);
                        }));
                    }
                }
            });

            // As in the add path, the cursor is reset right after the task starts, not when the
            // deletion finishes.
            SysGWSmartHomeUtility.SetDefaultCursor();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void Batteryless_Load(object sender, EventArgs e)
        {
            // Both lists are fetched in this order before any node is built; if the settings
            // request fails, no nodes are added.
            CompileBindingList();
            CompileChannelList();

            if (batterylessList != null)
            {
                tvBatteryless.Nodes.AddRange(AddNodes(batterylessList).ToArray());
            }
        }

        /// <summary>
        /// On failure the error is shown and batterylessList keeps its previous value, which is
        /// null on first load; CompileChannelList follows the same rule for channelList.
        /// </summary>
        private void CompileBindingList()
        {
            string response = "";

            if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetBatterylessList(viewer.HubInstance.hubIdentifier, ref response))
            {
                SysGWSmartHomeUtility.ShowServerError(this, response);
                return;
            }

            batterylessList = JsonConvert.DeserializeObject<List<GreenPowerSettings>>(response);
        }

        private void CompileChannelList()
        {
            string response = "";

            if(!viewer.HubInstance.GWSmartHome.ServerRequest.GetBatterylessChannels(viewer.HubInstance.hubIdentifier, ref response))
            {
                SysGWSmartHomeUtility.ShowServerError(this, response);
                return;
            }

            channelList= JsonConvert.DeserializeObject<List<ZigbeeGenericChannel>>(response);
        }

        /// <summary>
        /// Returns one node per setting in list order; an empty list gives an empty result.
        /// </summary>
        private List<TreeNode> AddNodes(List<GreenPowerSettings> devices)
        {
            List<TreeNode> nodes = new List<TreeNode>();

            foreach(GreenPowerSettings dev in devices)
            {
                TreeNode node = AddNode(dev);

                nodes.Add(node);
            }

            return nodes;
        }


        private TreeNode AddNode(GreenPowerSettings my_device)
        {
            // The node text is GreenPowerName, and the Tag keeps the settings object that the add,
            // edit and delete handlers read back.
            TreeNode node = new TreeNode(my_device.GreenPowerName);

            node.Tag = my_device;
        
            return node;
        }

        #endregion
    }
}
