/*
 * Runs the device-maintenance actions of the gateway viewer: resetting chosen or all devices,
 * swapping one device address for another, and a timed localize mode that highlights the device
 * the server reports. Each reset sends one server request whose success callback removes the
 * devices one at a time through RemoveNodeAsync. It then marshals tree, parameter and
 * reported-property cleanup to the UI thread with ui.Post before reloading the configuration.
 * Localize arms two one-shot timers: localizeDuration ends the mode after the requested time, and
 * localizeLog polls every 1500 ms. The poll rearms itself only while isLocalizing is true.
 */
using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using sysComponents.Properties;
using sysComponents.Resources;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using commComponents;


using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

using System.Threading.Tasks;
using System.Drawing;
using System.Linq.Expressions;

using System.Windows.Forms;

namespace sysComponents
{
    public partial class GWSmartHomeViewer : Form
    {
        private void checkBoxResetDeviceSpecificIEEE_CheckedChanged(object sender, EventArgs e)
        {

            // The handler detaches itself while it runs and reattaches at the end, so it cannot
            // re-enter itself during this body.
            checkBoxResetDeviceSpecificIEEE.CheckedChanged -= new System.EventHandler(checkBoxResetDeviceSpecificIEEE_CheckedChanged);
            checkComboBoxResetDeviceIEEE.Enabled = checkBoxResetDeviceSpecificIEEE.Checked;
            if (!checkBoxResetDeviceSpecificIEEE.Checked)
            {
                buttonResetDevice.Text = SysGWSmartHomeCustomLanguages.resetDevices;
                // ItemCheck is detached so that clearing every item does not run the count-based
                // enabling once per item. The button is then enabled outright, because without a
                // specific selection the reset targets all devices.
                checkComboBoxResetDeviceIEEE.ItemCheck -= checkComboBoxResetDeviceIEEE_ItemCheck;
                for (int i = 0; i < checkComboBoxResetDeviceIEEE.CheckBoxItems.Count; i++)
                {
                    checkComboBoxResetDeviceIEEE.SetItemChecked(i, false);
                }
                checkComboBoxResetDeviceIEEE.ItemCheck += checkComboBoxResetDeviceIEEE_ItemCheck;

                buttonResetDevice.Enabled = true;
            }
            else
            {
                buttonResetDevice.Text = SysGWSmartHomeCustomLanguages.resetDevices;
                // With a specific selection, reset is allowed only when at least one device is
                // checked.
                buttonResetDevice.Enabled = checkComboBoxResetDeviceIEEE.CheckedItems.Count > 0 ? true : false;
            }
            checkBoxResetDeviceSpecificIEEE.CheckedChanged += new System.EventHandler(checkBoxResetDeviceSpecificIEEE_CheckedChanged);
        }
        private void buttonResetDevice_Click(object sender, EventArgs e)
        {
            if (checkBoxResetDeviceSpecificIEEE.Checked)
            {
                // Collects the IEEE of each checked channel. With none checked the click does
                // nothing, and no confirmation is shown.
                List<string> ieeeList = checkComboBoxResetDeviceIEEE.CheckedItems.Cast<SysGWSmartHomeGenericChannelInfo>().Select(d => d.IEEE).ToList();
                if (ieeeList.Count == 0)
                    return;
                if (!ResetConfirm())
                    return;

                // The server receives the selection as a JSON array of IEEE strings.
                string ieeeListJson = JsonConvert.SerializeObject(ieeeList);
                SysGWSmartHomeUtility.SetWaitingCursor();

                Utils.DelegatingCallback cbk = new Utils.DelegatingCallback(
                    async (content, resp) =>
                    {
                        try
                        {
                            string errMsg = "";
                            SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-resetDeviceList", content, ref errMsg, out MakeLogin);
                            // Devices are removed one at a time, and each removal is awaited
                            // before the next starts. Local cleanup is posted only for devices
                            // whose removal succeeded.
                            foreach (string ieee in ieeeList)
                            {
                                bool removed = await RemoveNodeAsync(ieee);
                                
                                if (removed)
                                    ui.Post((_) =>
                                    {
                                        pgProperties.SelectedObject = null;
                                        // Matching is by substring, so every parameter key
                                        // containing the IEEE goes. ToList snapshots the matches
                                        // so the dictionary can be changed inside the loop.
                                        foreach (var pair in parameters.Where(x => x.Key.Contains(ieee)).ToList())
                                        {
                                            parameters.Remove(pair.Key);
                                        }
                                        // The node list is snapshotted because n.Remove changes
                                        // the tree being walked. Every channel whose Id contains
                                        // the IEEE is dropped, together with its reported
                                        // properties.
                                        foreach (var n in this.root_node.CollectNodes(this.root_node.Nodes).ToList())
                                        {
                                            FunctionChannel fc = n?.Tag as FunctionChannel;
                                            if (fc != null && fc.Id.Contains(ieee))
                                            {
                                                HubInstance.reported_properties.Remove(fc.Id);
                                                n.Remove();
                                            }
                                        }

                                    }, null); //Aggiorna in UI il nodo eliminato
                            }
                            // Runs once after all devices have been processed, whatever each
                            // removal returned.
                            ui.Post((_) =>
                            {
                                ReloadConfiguration(false, true, false, null, true);
                                SysGWSmartHomeUtility.SetDefaultCursor();
                            }, null);
                        }
                        catch { }
                    },
                    (err, resp) =>
                    {
                        // On a server error only the cursor is restored and the message shown. No
                        // local data is touched.
                        SysGWSmartHomeUtility.SetDefaultCursor();
                        SysGWSmartHomeUtility.ShowServerError(this, err.Message);
                        return Task.CompletedTask;
                    }
                );
                HubInstance.GWSmartHome.ServerRequest.ResetDeviceList(HubInstance.hubIdentifier, ieeeListJson, cbk);
            }
            else
            {

                if (!ResetConfirm())
                    return;
                SysGWSmartHomeUtility.SetWaitingCursor();
                Utils.DelegatingCallback cbk = new Utils.DelegatingCallback(
                    async (content, resp) =>
                    {
                        string errMsg = "";
                        SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-resetAllDevices", content, ref errMsg, out MakeLogin);
                        // For a full reset every known IEEE is removed and then all local state is
                        // cleared, in RemoveNodesSequentiallyAsync.
                        await RemoveNodesSequentiallyAsync(this.root_node);
                    },
                    (err, resp) =>
                    {
                        SysGWSmartHomeUtility.SetDefaultCursor();
                        SysGWSmartHomeUtility.ShowServerError(this, err.Message);
                        return Task.CompletedTask;
                    }
                );
                HubInstance.GWSmartHome.ServerRequest.ResetAllDevices(HubInstance.hubIdentifier, cbk);
            }
        }
        private void checkComboBoxResetDeviceIEEE_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The pending NewValue is added to the current count, treating CheckedItems as not yet
            // containing this change. For example, with 1 item checked and another being checked,
            // n is 2. With 1 checked and that one being unchecked, n is 0 and the button disables.
            int n = checkComboBoxResetDeviceIEEE.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : -1);
            buttonResetDevice.Enabled = (n > 0 ? true : false);
        }
        private async Task RemoveNodesSequentiallyAsync(GWSmartHomeTreeNode root_node)
        {
            // The result of each removal is ignored, so a failed device neither stops the loop nor
            // prevents the full clear below.
            IEnumerable<string> ieeeList = GetIEEEList();
            foreach (string ieee in ieeeList)
            {
                await RemoveNodeAsync(ieee);
            }
            // The reported properties, the parameters and all tree nodes are cleared
            // unconditionally before the reload.
            ui.Post((_) =>
            {
                HubInstance.reported_properties.Clear();
                parameters.Clear();
                root_node.Nodes.Clear();
                ReloadConfiguration(false, true, false, null, true);
                SysGWSmartHomeUtility.SetDefaultCursor();
            }, null);
        }
        /// <summary>
        /// Turns the callback-based RemoveDevice into an awaitable task. The success callback
        /// completes it with true, and the error callback completes it with false.
        /// </summary>
        private async Task<bool> RemoveNodeAsync(string ieee)
        {
            // TrySetResult and TrySetException are used so that a second callback invocation is
            // ignored instead of throwing.
            var tcs = new TaskCompletionSource<bool>();
            var cbk = new Utils.DelegatingCallback(
                (content, resp) =>
                {
                    try
                    {
                        tcs.TrySetResult(true);
                    }
                    catch (Exception ex)
                    {
                        tcs.TrySetException(ex);
                    }
                    return Task.CompletedTask;
                },
                (err, resp) =>
                {
                    tcs.TrySetResult(false);
                    return Task.CompletedTask;
                }
            );

            HubInstance.GWSmartHome.ServerRequest.RemoveDevice(cbk, HubInstance.hubIdentifier, ieee, true);
            // Completes only when one of the two callbacks runs. If neither is ever invoked, this
            // await does not finish.
            return await tcs.Task;
        }
        private static void AutoSizeDropDownWidth(ComboBox comboBox)
        {
            // Starting from the control's own width keeps the drop-down from being narrower than
            // the box. For example, a 120 px box whose longest item measures 150 px, plus a 17 px
            // scroll bar, gives 167.
            int maxWidth = comboBox.Width;

            using (Graphics g = comboBox.CreateGraphics())
            {
                foreach (object item in comboBox.Items)
                {
                    string text = item.ToString();
                    // The scroll bar width is added so that a vertical scroll bar does not cover
                    // the end of the text.
                    int textWidth = TextRenderer.MeasureText(g, text, comboBox.Font).Width + SystemInformation.VerticalScrollBarWidth;
                    if (textWidth > maxWidth)
                        maxWidth = textWidth;
                }
            }

            comboBox.DropDownWidth = maxWidth;
        }
        private void buttonReplaceDevice_Click(object sender, EventArgs e)
        {
            // Both the old and the new device must be selected, otherwise the click does nothing.
            if (comboBoxPreviousIEEE.SelectedIndex != -1 && comboBoxNewIEEE.SelectedIndex != -1)
            {
                SysGWSmartHomeGenericChannelInfo prevDev = comboBoxPreviousIEEE.SelectedItem as SysGWSmartHomeGenericChannelInfo;
                SysGWSmartHomeGenericChannelInfo devNew = comboBoxNewIEEE.SelectedItem as SysGWSmartHomeGenericChannelInfo;
                if (prevDev != null && devNew != null)
                {
                    // The device model is found through the new device's channel Id, which must
                    // exist in GatewayHub.Channels.
                    HADevice hADevice = HubInstance.GatewayHub.Channels.FirstOrDefault(f => f.Id == devNew.Id).ContainingDevice.Get(HubInstance.GatewayHub);

                    // Battery sensors need an extra confirmation. Cancelling returns before any
                    // server call.
                    if (isBatterySensor(hADevice.ModelName))
                    {
                        if (!BatteryWakeConfirm())
                            return;
                    }

                    string prevDevIEEE = prevDev.IEEE;
                    string newDevIEEE = devNew.IEEE;

                    SysGWSmartHomeUtility.SetWaitingCursor();

                    string errMsg = "";

                    // The replacement is a blocking server call. On failure the error text is
                    // shown and nothing changes locally.
                    if (!HubInstance.GWSmartHome.ServerRequest.ReplaceDevice(HubInstance.hubIdentifier, prevDevIEEE, newDevIEEE, ref errMsg))
                    {
                        SysGWSmartHomeUtility.SetDefaultCursor();
                        SysGWSmartHomeUtility.ShowServerError(this, errMsg);
                        return;
                    }

                    // The configuration is reloaded before the hub's local replacement of the
                    // address runs.
                    ReloadConfiguration(false, true, true, null, true);
                    HubInstance.ReplaceDevice(prevDevIEEE, newDevIEEE);

                    SysGWSmartHomeUtility.SetDefaultCursor();
                }
            }
        }
        private void checkBoxLocalize_CheckedChanged(object sender, EventArgs e)
        {
            // The branch follows the isLocalizing flag, not the checkbox's checked state.
            if (!isLocalizing)
                StartLocalize();
            else
                StopLocalize();
        }
        private void StartLocalize()
        {
            SysGWSmartHomeUtility.SetWaitingCursor();

            // The same 60 seconds is sent to the server and used for the local timer, as 60 * 1000
            // = 60000 ms.
            int duration = 60;
            string errMsg = "";
            if (!HubInstance.GWSmartHome.ServerRequest.EnableLocalizeDevice(HubInstance.hubIdentifier, duration, ref errMsg))
            {
                SysGWSmartHomeUtility.ShowServerError(this, errMsg);
            }
            else
            {
                isLocalizing = true;
                checkBoxLocalize.Image = global::sysComponents.Properties.Resources.localize_on;

                // The period of -1 makes both timers one-shot. The first poll fires 1500 ms after
                // localizing starts.
                localizeDuration.Change(duration * 1000, -1);
                localizeLog.Change(1500, -1);
            }

            // The cursor is restored whether or not the server accepted the request.
            SysGWSmartHomeUtility.SetDefaultCursor();

        }
        private void StopLocalize()
        {
            // Only the duration timer is disarmed here. The polling timer stops because
            // LocalizeCallback no longer rearms it once isLocalizing is false.
            localizeDuration.Change(-1, -1);
            this.isLocalizing = false;
            // BeginInvoke moves the image change onto the UI thread, since this can be reached
            // from a timer callback.
            this.BeginInvoke(new DelegateStopLocalize(InvokeStopLocalize));
        }

        private void InvokeStopLocalize()
        {
            checkBoxLocalize.Image = global::sysComponents.Properties.Resources.localize;
        }
        private void LocalizeEnded(object state)
        {
            StopLocalize();
        }
        private void LocalizeCallback(object state)
        {
            try
            {
                // Polling is paused during the server call so that polls cannot overlap.
                localizeLog.Change(-1, -1);
                string errMsg = "";

                // On success errMsg carries a JSON array of channel Ids rather than an error. Only
                // the first Id is used, because of the break. If no Zigbee channel matches, null
                // is passed on.
                if (HubInstance.GWSmartHome.ServerRequest.LogLocalizeDevice(HubInstance.hubIdentifier, ref errMsg))
                {
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        foreach (string c in JsonConvert.DeserializeObject<List<string>>(errMsg))
                        {
                            ZigbeeGenericChannel channel = HubInstance.GatewayHub.Channels.OfType<ZigbeeGenericChannel>().Where(f => f.Id.Equals(c)).FirstOrDefault<ZigbeeGenericChannel>();
                            this.BeginInvoke(new SelectDeviceDelegate(SelectLocalizedDevice), new object[]
                            {
                            channel
                            });
                            break;
                        }
                    }
                }
                // The poll is rearmed for another 1500 ms only while localizing. If anything above
                // throws, the empty catch skips this, and polling ends.
                if (isLocalizing)
                    localizeLog.Change(1500, -1);
            }
            catch { }   
        }
        private void SelectLocalizedDevice(ZigbeeGenericChannel channel)
        {
            tvChannels.Select();
            // Every node is checked, so if several nodes carry the channel, the last one becomes
            // the selection. Tags whose type is exactly FunctionChannel fail IsSubclassOf and are
            // skipped.
            foreach (TreeNode treeNode in root_node.CollectNodes(root_node.Nodes))
            {
                if (treeNode.Tag.GetType().IsSubclassOf(typeof(FunctionChannel)) )
                {
                    if (((FunctionChannel)treeNode.Tag).Id==((FunctionChannel)channel)?.Id)
                    {
                        // The node's checkbox is ticked only when the tree is in
                        // checkbox-selection mode.
                        if (isCheckboxSelection)
                            treeNode.Checked = true;
                        tvChannels.SelectedNode = treeNode;
                        treeNode.EnsureVisible();
                    }
                }
            }
        }
        private void statusLabelInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on the status label opens the console window for this form.
                ConsoleForm.ShowConsole(this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is called explicitly, not
            // during finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
