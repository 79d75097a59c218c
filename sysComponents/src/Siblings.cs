using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;

namespace sysComponents
{
    /// <summary>
    /// Composes one wall plate: the devices mounted beside its driver, gang by gang. The hub keeps
    /// the plate settings while they are edited (each add or remove returns them changed); Save
    /// writes them to the plate.
    /// </summary>
    public class Siblings : Form
    {
        private readonly GWSmartHomeViewer viewer;
        private readonly string driverChannelId;
        private readonly AccessMode mode;
        private string plateSettings;

        /// <summary>True once the plate settings have been written to the hub.</summary>
        public bool smartPlateCreated;

        private readonly ListBox listBoxSiblings = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ComboBox comboBoxCandidates = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxShape = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public Siblings(GWSmartHomeViewer viewer, string driverChannelId, AccessMode mode)
        {
            this.viewer = viewer;
            this.driverChannelId = driverChannelId;
            this.mode = mode;

            Text = "Smart plate " + driverChannelId;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 360);
            Padding = new Padding(6);
            // The shape list is bound to the enum values, which lets the Add handler cast
            // SelectedItem straight to SmartPlateDeviceShape.
            comboBoxShape.DataSource = Enum.GetValues(typeof(SmartPlateDeviceShape));

            Button buttonAdd = new Button { Text = "Add device", Dock = DockStyle.Top, Height = 28 };
            Button buttonRemove = new Button { Text = "Remove device", Dock = DockStyle.Bottom, Height = 28 };
            Button buttonSave = new Button { Text = "Save", Dock = DockStyle.Bottom, Height = 28 };
            buttonAdd.Click += buttonAdd_Click;
            buttonRemove.Click += buttonRemove_Click;
            buttonSave.Click += buttonSave_Click;

            Controls.Add(listBoxSiblings);
            Controls.Add(buttonAdd);
            Controls.Add(comboBoxShape);
            Controls.Add(comboBoxCandidates);
            Controls.Add(new Label { Text = "Devices beside the driver", Dock = DockStyle.Top });
            Controls.Add(buttonRemove);
            Controls.Add(buttonSave);
            Load += Siblings_Load;
        }

        private SysGWSmartHomeServerCall Server => viewer.HubInstance.GWSmartHome.ServerRequest;

        private void Siblings_Load(object sender, EventArgs e)
        {
            string response = "";
            // A plate being configured gets new settings from its driver; an edited one reads its own.
            bool ok = mode == AccessMode.configure
                ? Server.CreateSmartPlate(viewer.HubInstance.hubIdentifier, driverChannelId, ref response)
                : Server.ReadSmartPlate(viewer.HubInstance.hubIdentifier, driverChannelId, ref response);
            if (!ok)
            {
                SysGWSmartHomeUtility.ShowServerError(this, response);
                // Without plate settings there is nothing to edit, so the form closes before
                // candidates are requested.
                Close();
                return;
            }
            plateSettings = response;

            string candidates = "";
            // Candidates load only when the call succeeds with a non-empty answer. Otherwise the
            // list stays empty and Add does nothing.
            if (Server.GetSiblingsCandidate(viewer.HubInstance.hubIdentifier, ref candidates) && !string.IsNullOrEmpty(candidates))
                comboBoxCandidates.DataSource = JsonConvert.DeserializeObject<List<string>>(candidates);
            ShowSiblings();
        }

        /// <summary>Lists the gangs of the plate settings: index, channel and shape.</summary>
        private void ShowSiblings()
        {
            listBoxSiblings.Items.Clear();
            // Empty settings, a missing "PlateDevices" or a non-array value leave the list empty.
            JToken devices = string.IsNullOrEmpty(plateSettings) ? null : JToken.Parse(plateSettings)["PlateDevices"];
            if (!(devices is JArray array))
                return;
            for (int i = 0; i < array.Count; i++)
            {
                JToken device = array[i];
                if (device == null || device.Type == JTokenType.Null)
                    continue;
                // The key is the array index, not the list position, because null gaps are skipped
                // here. Removal sends this key back to the hub.
                listBoxSiblings.Items.Add(new KeyValuePair<int, string>(i, i + ": " + (string)device["SmartPlateChannel"]?["Id"] + " (" + device["Shape"] + ")"));
            }
            listBoxSiblings.DisplayMember = "Value";
        }

        private int FirstFreeIndex()
        {
            // With no "PlateDevices" array, the first gang goes to index 0.
            JArray devices = JToken.Parse(plateSettings)["PlateDevices"] as JArray;
            if (devices == null)
                return 0;
            // The first null slot is reused, so a gang freed by a removal is filled before the
            // plate grows: [A, null, C] gives 1, and [A, B] gives 2, one past the end.
            int index = devices.ToList().FindIndex(d => d == null || d.Type == JTokenType.Null);
            return index < 0 ? devices.Count : index;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxCandidates.SelectedItem == null)
                return;
            // The call works on a copy, so a refused add leaves the edited settings unchanged. On
            // failure the copy carries the error text.
            string settings = plateSettings;
            // New gangs always get the first standard icon.
            SmartPlateStandardIconEnum? icon = Enum.GetValues(typeof(SmartPlateStandardIconEnum)).Cast<SmartPlateStandardIconEnum>().First();
            if (!Server.AddPlateSibling((string)comboBoxCandidates.SelectedItem, FirstFreeIndex(), (SmartPlateDeviceShape)comboBoxShape.SelectedItem, icon, ref settings))
            {
                SysGWSmartHomeUtility.ShowServerError(this, settings);
                return;
            }
            plateSettings = settings;
            ShowSiblings();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (!(listBoxSiblings.SelectedItem is KeyValuePair<int, string> sibling))
                return;
            // The call works on a copy, so a refused removal leaves plateSettings unchanged. On
            // failure the copy holds the error text shown to the user.
            string settings = plateSettings;
            if (!Server.RemovePlateSibling(sibling.Key, ref settings))
            {
                SysGWSmartHomeUtility.ShowServerError(this, settings);
                return;
            }
            plateSettings = settings;
            ShowSiblings();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string response = "";
            if (!Server.WriteSmartPlate(viewer.HubInstance.hubIdentifier, plateSettings, ref response))
            {
                SysGWSmartHomeUtility.ShowServerError(this, response);
                return;
            }
            // This is set only after the hub accepts the write.
            smartPlateCreated = true;
            Close();
        }
    }
}
