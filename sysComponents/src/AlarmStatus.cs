/*
 * Lets the user see and change which plate drivers each alarm is enabled for. On load it asks the
 * server for the hub's alarm settings, turns each entry into an AlarmStatusData holding a list of
 * enabled driver ids, and binds those to the alarm list box. Selecting an alarm fills the checked
 * list with the configured drivers, or with a single "Enabled" entry for notifications, and ticks
 * the ones that alarm has enabled. Ticking items edits that alarm's list in place, and the "all"
 * checkbox both follows and drives the ticks through the shared suspendCheck flag. Apply sends one
 * request per alarm, stops at the first failure, then reloads the viewer configuration and closes.
 */
using Zenbeto.HappyHome20.ObjModel;
using Zenbeto.HappyHome20.ObjModel.Channels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace sysComponents
{
    /// <summary>
    /// The form used to change the status of the configured alarms.
    /// </summary>
    public partial class AlarmStatus : Form
    {
        /// <summary>
        /// Supplies the hub identifier and server request object, and is told to reload its
        /// configuration after Apply succeeds.
        /// </summary>
        private GWSmartHomeViewer viewer;
        /// <summary>
        /// Starts empty and is replaced wholesale by the deserialized server response in
        /// CompileAlarms.
        /// </summary>
        private Dictionary<SmartplateAlarmsEnum, AlarmSettings> alarmSettings;

        /// <summary>
        /// The configured drivers of the plate.
        /// </summary>
        public List<FunctionChannel> configuredDrivers;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmStatus"/> class.
        /// </summary>
        /// <param name="viewer">The viwer.</param>
        /// <param name="configuredDrivers">The configured drivers.</param>
        public AlarmStatus(GWSmartHomeViewer viewer, List<FunctionChannel> configuredDrivers)
        {
            InitializeComponent();
            this.viewer = viewer;
            this.configuredDrivers = configuredDrivers;
            alarmSettings = new Dictionary<SmartplateAlarmsEnum, AlarmSettings>();
        }

        private void AlarmStatus_Load(object sender, EventArgs e)
        {
            CompileAlarms();
        }

        private void CompileAlarms()
        {
            // Filled through the ref parameter with the server's response body, or with the error
            // text on failure.
            string serverResponse = "";

            // On failure the alarm list is never bound, so Apply later finds a null DataSource and
            // does nothing.
            if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetSmartPlateAlarmStatus(viewer.HubInstance.hubIdentifier, ref serverResponse))
            {
                SysGWSmartHomeUtility.ShowServerError(this, serverResponse);
                return;
            }
            else if (!string.IsNullOrEmpty(serverResponse))
            {
                // The JSON keys become SmartplateAlarmsEnum values, and the dictionary's order
                // sets the order of the alarm list.
                alarmSettings = JsonConvert.DeserializeObject<Dictionary<SmartplateAlarmsEnum, AlarmSettings>>(serverResponse);

                List<AlarmStatusData> alarms = new List<AlarmStatusData>();
                foreach (KeyValuePair<SmartplateAlarmsEnum, AlarmSettings> item in alarmSettings)
                {
                    AlarmStatusData alarm = new AlarmStatusData();
                    alarm.Alarm = item.Key;

                    // Notifications are not per driver, so they are held as either a one-item list
                    // ["ALL"] or an empty list.
                    if (item.Key == SmartplateAlarmsEnum.ALARM_NOTIFICATIONS)
                    {
                        alarm.EnabledDrivers = new List<string>();
                        if (item.Value.enabled)
                            alarm.EnabledDrivers.Add("ALL");
                    }
                    else if (item.Value.enabled)
                    {
                        // Example: configured drivers with ids A and B plus an enabled alarm with
                        // no ids gives EnabledDrivers = [A, B].
                        if (item.Value.enabledSmartplateDrivers.Count == 0) //in questo caso, se l'allarme è attivo per tutti i driver messo dal plant i dati non arrivano e sono costretto a metterli a manina dal gateway, quindi occhio
                        {
                            alarm.EnabledDrivers = configuredDrivers.Select(f => f.Id).ToList();
                        }
                        else
                        {
                            // Assigns the same list instance, so later tick edits also change the
                            // list held in alarmSettings.
                            alarm.EnabledDrivers = item.Value.enabledSmartplateDrivers; //altrimenti, se c'e' almeno uno parametro in questo array, torna quello
                        }
                    }
                    else
                    {
                        alarm.EnabledDrivers = new List<string>(); //altrimenti e' una lista vuota, che effettivamente rappresenta che l'allarme, questa volta, è disattivo
                    }
                    alarms.Add(alarm);
                }
                // Subscribing before binding lets the selection made while the data source is
                // bound fill the drivers list for the first alarm.
                listBoxAlarmsType.SelectedIndexChanged += ListBoxIndexChanged;
                listBoxAlarmsType.DataSource = alarms;
            }
        }

        private void ListBoxIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items before unchecking the "all" box means its handler loops over zero
            // items and leaves the alarm's list untouched.
            checkedListBoxEnabledDrivers.DataSource = null;
            checkBoxAll.Checked = false;
            var item = (AlarmStatusData)listBoxAlarmsType.SelectedItem;

            if (item.Alarm == SmartplateAlarmsEnum.ALARM_NOTIFICATIONS)
            {
                checkedListBoxEnabledDrivers.DataSource = new List<string>() { "Enabled" };
            }
            else
            {
                // BeginUpdate and EndUpdate hold back redrawing while the data source and display
                // members are set.
                checkedListBoxEnabledDrivers.BeginUpdate();
                checkedListBoxEnabledDrivers.DataSource = configuredDrivers;
                checkedListBoxEnabledDrivers.DisplayMember = "Description";
                checkedListBoxEnabledDrivers.ValueMember = "Id";
                checkedListBoxEnabledDrivers.EndUpdate();
            }

            // Each SetItemChecked raises ItemCheck, which adds the id only if it is missing, so
            // ticking here creates no duplicates.
            for (int i = 0; i < checkedListBoxEnabledDrivers.Items.Count; i++)
            {
                // Actuator channels are matched by Id; any other item, such as the "Enabled"
                // string, is ticked whenever the alarm has any enabled driver.
                if (checkedListBoxEnabledDrivers.Items[i] is SmartPlateZigbeeActuatorChannel)
                {
                    var chItem = (checkedListBoxEnabledDrivers.Items[i] as SmartPlateZigbeeActuatorChannel);
                    if (item.EnabledDrivers.Any((ed) => ed == chItem.Id))
                        checkedListBoxEnabledDrivers.SetItemChecked(i, true);
                }
                else
                {
                    if (item.EnabledDrivers.Count > 0)
                    {
                        checkedListBoxEnabledDrivers.SetItemChecked(i, true);
                    }
                }
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            var alarms = listBoxAlarmsType.DataSource as List<AlarmStatusData>;
            if (alarms == null)
                return;

            SysGWSmartHomeUtility.SetWaitingCursor();

            foreach (var item in alarms)
            {
                var hubIdentifier = viewer.HubInstance.hubIdentifier;
                var alarm = item.Alarm.ToString();
                // Gives "True" or "False" from the bool's ToString.
                var enabled = (item.EnabledDrivers.Count > 0).ToString();
                var settings = ""; // in questo caso il json va lasciato vuoto.
                // Compares counts only: with 3 configured drivers and 2 enabled, settings becomes
                // the JSON array of those 2 ids; with all 3 enabled it stays empty.
                if (item.EnabledDrivers.Count != configuredDrivers.Count && item.Alarm != SmartplateAlarmsEnum.ALARM_NOTIFICATIONS)
                {
                    settings = JsonConvert.SerializeObject(item.EnabledDrivers);
                }

                string serverResponse = "";
                // Alarms sent before a failure stay applied on the server, and the form stays
                // open.
                if (!viewer.HubInstance.GWSmartHome.ServerRequest.SetSmartPlateAlarmStatus(hubIdentifier, alarm, enabled, settings, ref serverResponse))
                {
                    SysGWSmartHomeUtility.SetDefaultCursor();
                    SysGWSmartHomeUtility.ShowServerError(this, serverResponse);
                    return;
                }
            }

            viewer.ReloadConfiguration(false, true, true, null, true);

            SysGWSmartHomeUtility.SetDefaultCursor();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so CheckedItems still shows the old
        /// state; this is why the count is adjusted by one below.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var item = (AlarmStatusData)listBoxAlarmsType.SelectedItem;

            if (checkedListBoxEnabledDrivers.Items[e.Index] is SmartPlateZigbeeActuatorChannel)
            {
                var fc = checkedListBoxEnabledDrivers.Items[e.Index] as SmartPlateZigbeeActuatorChannel;
                if (e.NewValue == CheckState.Checked)
                {
                    if (!item.EnabledDrivers.Any((ed) => ed == fc.Id))
                        item.EnabledDrivers.Add(fc.Id);
                }
                else
                {
                    item.EnabledDrivers.Remove(fc.Id);
                }
            }
            else
            {
                // Checking replaces the list with a new ["ALL"], while unchecking empties the
                // current list.
                if (e.NewValue == CheckState.Checked)
                    item.EnabledDrivers = new List<string>() { "ALL" };
                else
                    item.EnabledDrivers.Clear();
            }

            if (!suspendCheck)
            {
                // Detached so that setting CheckState does not re-enter checkBox1_CheckedChanged
                // and tick or untick every item.
                checkBoxAll.CheckedChanged -= checkBox1_CheckedChanged;
                var checks = checkedListBoxEnabledDrivers.CheckedItems.Count;
                if (e.NewValue == CheckState.Checked)
                    checks += 1;
                else
                    checks -= 1;

                // Example: 4 items with 2 already checked and a third being checked gives checks =
                // 3, so the box shows Indeterminate.
                if (checks == 0)
                    checkBoxAll.CheckState = CheckState.Unchecked;
                else if (checks == checkedListBoxEnabledDrivers.Items.Count)
                    checkBoxAll.CheckState = CheckState.Checked;
                else
                    checkBoxAll.CheckState = CheckState.Indeterminate;
                checkBoxAll.CheckedChanged += checkBox1_CheckedChanged;
            }
        }

        /// <summary>
        /// Set only while checkBox1_CheckedChanged loops, so each item's ItemCheck skips
        /// recomputing the "all" state.
        /// </summary>
        private bool suspendCheck;

        /// <summary>
        /// Each SetItemChecked raises ItemCheck, which keeps the selected alarm's EnabledDrivers in
        /// step with the ticks.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            suspendCheck = true;
            for (int i = 0; i < checkedListBoxEnabledDrivers.Items.Count; i++)
            {
                checkedListBoxEnabledDrivers.SetItemChecked(i, checkBoxAll.Checked);
            }
            suspendCheck = false;
        }
    }
}
