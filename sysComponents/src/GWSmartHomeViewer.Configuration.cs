/*
 * Drives the configuration side of the smart-home viewer form. It runs a periodic status poll,
 * loads a hub configuration from the cloud or from a local server, and deletes, resets, restores
 * or overwrites that configuration. CheckConfiguration sends a status request, and its callbacks
 * update shared flags (hubLoaded, isGatewayConnected, isSysObjectInitialized, MakeLogin) and rearm
 * onlineCheckTimer for one more run five seconds later. Server work runs off the UI thread, in
 * Task.Run or in DelegatingCallback handlers, and results are posted back through ui.Post, Invoke
 * or BeginInvoke. The working-mode combo picks cloud or local loading and the plant combo picks
 * the hub id. RequestConfiguration then fetches the configuration and parses it into HubInstance,
 * whose state the other handlers read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenbeto.HappyHome20.ObjModel;
using MelleLin;
using Newtonsoft.Json;
using sysComponents.Resources;
using Utils;
using static sysComponents.SysGWSmartHomeUtility;

namespace sysComponents
{
    public partial class GWSmartHomeViewer : Form
    {                
        /// <summary>
        /// One polling step. With polling on, it logs in when MakeLogin asks for it, sends a status
        /// request and leaves the rest to the callbacks, which read the reply, update the flags and
        /// rearm onlineCheckTimer. With polling off it only forces the three status flags on and
        /// rearms nothing.
        /// </summary>
        private void CheckConfiguration()
        {
            if (PollingEnabled)
                {
                    // MakeLogin stays true only while ControllerMakeLogin fails, so the login is
                    // retried on each poll until it succeeds.
                    if (MakeLogin)
                        MakeLogin = !HubInstance.GWSmartHome.ServerRequest.ControllerMakeLogin();

                DelegatingCallback response = new DelegatingCallback(
                    async (content, resp) =>
                    {
                        try
                        {                                                        
                            string error = "";
                            // Through the ref error string, ParseAsyncResponse returns either the
                            // failure text or, on success, the reply payload. It also sets
                            // MakeLogin from the reply, so a lost session requests a login on the
                            // next poll.
                            if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-checkStatus", content, ref error, out MakeLogin))
                            {
                                ShowServerError(this, error);
                            }
                            else if (!String.IsNullOrEmpty(error))
                            {
                                // On success the payload is the gateway status as JSON. An empty
                                // payload skips every state update and the UI refresh below.
                                GatewayStatus gatewayStatus = JsonConvert.DeserializeObject<GatewayStatus>(error);
                                if (gatewayStatus.ShowInitMessage)
                                    ShowInitializeMessage();

                                isGatewayConnected = gatewayStatus.Ping;
                                isSysObjectInitialized = gatewayStatus.DriverRunning;
                                
                                // Both counters count polls spent waiting and are capped: the test
                                // lets a value of 10 step to 11, and it stops there. The
                                // connecting counter only advances once the driver runs but the
                                // gateway does not answer the ping.
                                if (!isSysObjectInitialized)
                                {
                                    if (initializingCount <= 10)
                                        initializingCount++;
                                }
                                else if (!isGatewayConnected)
                                {
                                    if (connectingCount <= 10)
                                        connectingCount++;
                                }

                                // hubLoaded is refreshed from the local HubInstance, not from the
                                // server reply.
                                hubLoaded = (HubInstance.GatewayHub != null);
                                
                                if (!String.IsNullOrEmpty(gatewayStatus.PlantJson))
                                {
                                    // CheckConflict is passed to SendCheckStatusRequest, so
                                    // clearing it after one conflict check stops later polls from
                                    // requesting another.
                                    CheckConfigurationConflicts(gatewayStatus.PlantJson);
                                    CheckConflict = false;
                                }
                                
                                if (IsServerReady)
                                {
                                    // Decides whether to push the local configuration to the
                                    // server. With a local hub and a missing or empty server hub
                                    // list, it is pushed at once. With a non-empty list, it is
                                    // pushed only when CheckHub rejects the list and the user
                                    // answers Yes. Example: a hub is loaded, the server lists two
                                    // other hubs, CheckHub returns false and the user keeps the
                                    // default No, so nothing is sent.
                                    bool initConfiguration = hubLoaded;

                                    if (gatewayStatus.LoadedHubs != null && gatewayStatus.LoadedHubs.Count > 0 && hubLoaded)
                                    {
                                        initConfiguration = false;
                                        if (!CheckHub(gatewayStatus.LoadedHubs))
                                        {
                                            var loadedHubString = string.Join("\r\n", gatewayStatus.LoadedHubs);
                                            // The callback runs off the UI thread, so the question
                                            // is shown through Invoke, which holds this poll until
                                            // the user answers.
                                            initConfiguration = ((DialogResult)Invoke(new Func<DialogResult>(() =>
                                            MessageBox.Show(this, "The current hub [" + HubInstance.hubIdentifier + "] is not loaded in the server\r\n\r\nLoaded hubs:\r\n" + loadedHubString + "\r\nDo you want to replace remote configuration with the local (configurator)?", "Init hub", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))))
                                                == DialogResult.Yes;
                                        }
                                    }

                                    // A failed push rearms the timer and returns early. This skips
                                    // the language setup, the warmup flush and the UI refresh for
                                    // this round.
                                    if (initConfiguration && !HubInstance.GWSmartHome.ServerRequest.InitConfiguration(HubInstance.hubIdentifier, HubInstance.json, ref error))
                                    {
                                        ShowServerError(this, error);
                                        onlineCheckTimer.Change(5000, Timeout.Infinite);
                                        return;
                                    }
                                                                        
                                    // initializeLanguageFlag asks for the language setup, and
                                    // languageInitialized makes InitializeLanguage run at most
                                    // once.
                                    if (initializeLanguageFlag)
                                    {
                                        initializeLanguageFlag = false;
                                        if (!languageInitialized)
                                        {
                                            languageInitialized = true;
                                            InitializeLanguage();
                                        }
                                    }                                                                       

                                    // The id list queued by RequestConfiguration is sent only when
                                    // the warmup state is above 1 and differs from
                                    // previousWarmupState. It is then dropped, so it is sent a
                                    // single time.
                                    if (gatewayStatus.WarmupState > 1 && previousWarmupState != gatewayStatus.WarmupState)
                                    {
                                        if (scheduledParameterFetching != null)
                                        {
                                            UpdateReportedProperty(scheduledParameterFetching);
                                            scheduledParameterFetching = null;
                                        }
                                    }
                                }

                                // The controls are refreshed on the UI thread through the ui
                                // context.
                                ui.Post(_ =>
                                {
                                    SetUIConfiguration();
                                    SetWarmupState(gatewayStatus.WarmupState);
                                    SetServerStatus();                                    
                                }, null);
                            }
                        }
                        catch { }
                        // Change(5000, Infinite) arms a single shot, so the polls are chained: the
                        // next one is scheduled only when this reply has been handled. An
                        // exception above is swallowed and still reaches this rearm.
                        onlineCheckTimer.Change(5000, Timeout.Infinite);
                }, 
                    (ex, resp) =>
                    {
                        // On a transport failure a login is requested for the next poll, the shown
                        // status is refreshed, and the timer is rearmed the same way.
                        MakeLogin = true;
                        ui.Post(_ =>
                        {
                            SetServerStatus();
                        }, null);
                        onlineCheckTimer.Change(5000, Timeout.Infinite);
                        return Task.CompletedTask;
                });

                // SendCheckStatusRequest reports whether the request could be sent. When it was
                // sent, one of the two callbacks later rearms the timer.
                isOnline = SendCheckStatusRequest(response, HubInstance.hubIdentifier, CheckConflict);

                // When it could not be sent no callback will run, so this branch must rearm the
                // timer itself or polling would stop.
                if (!isOnline)
                {
                    MakeLogin = true;
                    ui.Post(_ =>
                    {
                        SetUIConfiguration();
                        SetServerStatus();
                    }, null);
                    onlineCheckTimer.Change(5000, Timeout.Infinite);
                    return;
                }

            }                
            else
            {
                // Without polling nothing is queried, and the server, driver and gateway flags are
                // all forced on.
                isOnline = true;
                isSysObjectInitialized = true;
                isGatewayConnected = true;
            }
        }      
        
        /// <summary>
        /// Reapplies the menu, the diagnostic combos and the mode only when CheckServerStatus
        /// differs from previousStatus. configurationDeleted resets previousStatus to Unknown, so
        /// the next call reapplies even without a status change.
        /// </summary>
        private void SetUIConfiguration()
        {
            ServerStatus status = CheckServerStatus();
            if (status != previousStatus)
            {
                // The menu needs both a connected server and a loaded hub.
                EnableMenu(status == ServerStatus.Connected && hubLoaded);
                if (expandMode == ExpandedMode.Diagnostic)
                    InitDiagnosticCombo(status == ServerStatus.Connected && hubLoaded);

                if (hubLoaded)
                {
                    SetConfigurationStrip();
                    statusLabelView.BackColor = Color.LightBlue;
                    // With a hub loaded, a disconnected server collapses the expanded panel and a
                    // connected one keeps the current mode. Without a hub, the configuration panel
                    // is forced open so that one can be loaded.
                    SetMode(status == ServerStatus.Disconnected ? ExpandedMode.None : expandMode);
                }
                else
                {
                    statusLabelWarmup.Visible = false;
                    SetMode(ExpandedMode.Configuration);
                }
                previousStatus = status;
            }
        }
        
        /// <summary>
        /// Fills the working-mode combo with every SysGWSmartHomeLoadType value.
        /// </summary>
        private void CompileWorkingModes()
        {
            // The handler is detached while the data source is bound, because binding can change
            // the selection. The final index assignment is the one meant to reach the handler.
            comboBoxWorkingMode.SelectedIndexChanged -= comboBoxWorkingMode_SelectedIndexChanged;
            comboBoxWorkingMode.DataSource = Enum.GetValues(typeof(SysGWSmartHomeLoadType));
            comboBoxWorkingMode.SelectedIndexChanged += comboBoxWorkingMode_SelectedIndexChanged;
            // Elsewhere the selected index is parsed back as the enum's numeric value. That holds
            // only while its members are numbered 0, 1, 2 … in declaration order.
            comboBoxWorkingMode.SelectedIndex = 1;
        }
        
        private void SetConfigurationStrip()
        {
            // Shows the name, hub id and last edit date of the loaded configuration and swaps the
            // no-config panel for the detail panels.
            statusLabelLoadedConfiguration.Text = SysGWSmartHomeCustomLanguages.configLoaded + " " + HubInstance.name;

            labelConfigurationName.Text = HubInstance.name;
            labelConfigurationHubID.Text = HubInstance.hubIdentifier;
            // The "/" in this custom format is the culture's date separator, so the shown text
            // follows the current culture.
            labelConfigurationLastEdit.Text = HubInstance.load_date.ToString("yyyy/MM/dd");

            panelNoConfig.Visible = false;
            panelConfigurationName.Visible = true;
            panelConfigurationHubID.Visible = true;
            panelConfigurationLastEdit.Visible = true;
        }
        
        /// <summary>
        /// Rebuilds the cloud plant list. The plant panel is shown but disabled first, and it stays
        /// disabled unless a token and a plant list are both present.
        /// </summary>
        private void SetLogin()
        {
            panelPlant.Visible = true;
            panelPlant.Enabled = false;
            if (!String.IsNullOrEmpty(HubInstance.token_id))
            {
                List<SysGWSmartHomePlant> list = new List<SysGWSmartHomePlant>();
                if (login.login_manager.Plant != null)
                {
                    // These are the ids of the hubs in EditingList. A plant whose id belongs to
                    // one of them is left out unless it is the current hub's own, so one plant is
                    // not offered for two hubs.
                    List<string> ieeeHubs =
                        HubInstance.GWSmartHome.EditingList.Cast<SysGWSmartHomeHub>().Select(h => h.hubIdentifier).ToList();

                    panelPlant.Enabled = true;
                    // The email shown in the login link is read from the id token's payload.
                    linkLabelLogin.Text = LoginManager.GetPayload(HubInstance.token_id, "email");
                    foreach (PlantInfo plant in login.login_manager.Plant)
                    {
                        if (!ieeeHubs.Contains(plant.id) || plant.id == HubInstance.hubIdentifier)
                            list.Add(new SysGWSmartHomePlant(plant));
                    }

                    // The list is bound with the handler detached and nothing selected, so no
                    // plant token is requested until the user picks a plant.
                    comboBoxPlant.SelectedIndexChanged -= comboBoxPlant_SelectedIndexChanged;
                    comboBoxPlant.DataSource = list;
                    comboBoxPlant.SelectedIndex = -1;
                    AutoSizeDropDownWidth(comboBoxPlant);
                    comboBoxPlant.SelectedIndexChanged += comboBoxPlant_SelectedIndexChanged;
                }
            }
        }
        
        /// <summary>
        /// Runs the login manager's login and copies its id and refresh tokens to HubInstance,
        /// where LoginCloud later reads them. It then rebuilds the plant list.
        /// </summary>
        private void linkLabelLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            login.login_manager.Login(false);
            HubInstance.token_id = login.login_manager.Token.id_token;
            HubInstance.token_refresh = login.login_manager.Token.refresh_token;
            SetLogin();
        }

        private void buttonCreateConfiguration_Click(object sender, EventArgs e)
        {
            CreateConfiguration();
        }

        /// <summary>
        /// Asks the server to reset the current hub's configuration on a thread-pool thread. The
        /// method is async void, so the caller does not wait. Reported properties are cleared
        /// before the request, and exceptions inside the task end in the empty catch.
        /// </summary>
        private async void ResetConfiguration()
        {
            await Task.Run(() =>
            {
                SetWaitingCursor();
                try
                {
                    HubInstance.reported_properties.Clear();
                    string error = "";
                    // On success the ref error string carries the returned configuration, not an
                    // error. An empty string leaves the UI as it is.
                    if (!HubInstance.GWSmartHome.ServerRequest.ResetConfiguration(HubInstance.hubIdentifier, ref error))
                    {
                        ShowServerError(this, error);
                        return;
                    }

                    if (!String.IsNullOrEmpty(error))
                    {
                        // BeginInvoke moves the parse and the UI refresh to the UI thread without
                        // waiting for them.
                        BeginInvoke(new updateConfigurationDelegate(UpdateConfiguration), new object[] { error });
                    }
                }
                catch { }
                SetDefaultCursor();
            }
            );
        }
        
        /// <summary>
        /// Same flow as ResetConfiguration, but it sends the create request for the current hub.
        /// </summary>
        private async void CreateConfiguration()
        {
            await Task.Run(() =>
            {
                SetWaitingCursor();
                try
                {
                    HubInstance.reported_properties.Clear();
                    string error = "";
                    if (!HubInstance.GWSmartHome.ServerRequest.CreateConfiguration(HubInstance.hubIdentifier, ref error))
                    {
                        ShowServerError(this, error);
                        return;
                    }

                    if (!String.IsNullOrEmpty(error))
                    {
                        BeginInvoke(new updateConfigurationDelegate(UpdateConfiguration), new object[] { error });
                    }
                }
                catch { }
                SetDefaultCursor();
            }
            );
        }

        /// <summary>
        /// Refreshes the UI only when the parse succeeds. ParseConfiguration also returns true for
        /// an empty string, in which case HubInstance stays unchanged.
        /// </summary>
        private void UpdateConfiguration(string configuration)
        {
            if (ParseConfiguration(configuration))
                SetUIAfterGetConfiguration();
        }
        
        /// <summary>
        /// Picks the hub to delete. This is the current hub id or, when that id is empty and a
        /// plant is selected, that plant's id once the user confirms.
        /// </summary>
        private void buttonDeleteConfiguration_Click(object sender, EventArgs e)
        {            
            if (HubInstance != null)
            {
                string hubToDelete = HubInstance.hubIdentifier;
                if (String.IsNullOrEmpty(HubInstance.hubIdentifier) && comboBoxPlant.SelectedIndex != -1)
                {
                    SysGWSmartHomePlant currentPlant = (SysGWSmartHomePlant)comboBoxPlant.SelectedItem;
                    if (MessageBox.Show(this, String.Format(SysGWSmartHomeCustomLanguages.hubNotLoaded, currentPlant.Info.id) , SysGWSmartHomeCustomLanguages.hubNotLoadedCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        hubToDelete = currentPlant.Info.id;
                    }
                }                            

                // hubToDelete is null when the hub id is null and either no plant is selected or
                // the user answers No. That case, like a null HubInstance, ends in the warning
                // below.
                if (hubToDelete != null)
                {
                    DeleteConfiguration(hubToDelete);
                    return;
                }
            }
            MessageBox.Show(this, SysGWSmartHomeCustomLanguages.hubNotDeleted, SysGWSmartHomeCustomLanguages.hubNotDeletedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /// Deletes the given hub's configuration on the server from a worker thread. On success,
        /// configurationDeleted runs on the UI thread to clear the local state.
        /// </summary>
        private async void DeleteConfiguration(string hubIdentifier)
        {
            await Task.Run(() =>
            {
                SetWaitingCursor();
                try
                {
                    string error = "";
                    if (!HubInstance.GWSmartHome.ServerRequest.DeleteConfiguration(hubIdentifier, ref error))
                    {
                        ShowServerError(this, error);
                        return;
                    }
                    ui.Post(_ =>
                    {
                        configurationDeleted();
                    }, null);
                }
                catch { }
                SetDefaultCursor();
            }
            );
        }
        
        private void buttonRestoreConfiguration_Click(object sender, EventArgs e)
        {
            // The restore request is asynchronous and passes null as its failure handler. The
            // reply handler reports parse errors and then resets the cursor on the UI thread.
            DelegatingCallback response = new DelegatingCallback(
                async (content, resp) =>
                {
                    try
                    {
                        string error = "";
                        if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-restoreConfiguration", content, ref error, out MakeLogin))
                        {
                            ShowServerError(this, error);
                        }
                    }
                    catch { }
                    ui.Post(_ =>
                    {
                        SetDefaultCursor();
                    }, null);
                }, null
            );

            // The waiting cursor is set before sending, and the reply handler resets it.
            SetWaitingCursor();
            HubInstance.GWSmartHome.ServerRequest.RestoreConfiguration(response);
        }
        
        private void configurationDeleted()
        {
            // Clears the local copy of the deleted configuration, so GatewayHub, json,
            // hubIdentifier and hubLoaded all read as "no hub".
            HubInstance.reported_properties.Clear();
            hubLoaded = false;
            HubInstance.GatewayHub = null;
            HubInstance.json = "";
            HubInstance.hubIdentifier = null;
            root_node.Nodes.Clear();
            // Unknown forces SetUIConfiguration to reapply on the next poll.
            previousStatus = ServerStatus.Unknown;

            // The deleted plant is removed from the combo's own list at the selected index. An
            // index of -1 leaves the list as it is.
            List<SysGWSmartHomePlant> list = (List<SysGWSmartHomePlant>)comboBoxPlant.DataSource;
            int index = comboBoxPlant.SelectedIndex;
            if (index >= 0 && index < list.Count)
            {
                list.RemoveAt(index);
                // As in SetLogin, no plant is preselected, so no plant token is requested unasked.
                comboBoxPlant.SelectedIndexChanged -= comboBoxPlant_SelectedIndexChanged;
                // Assigning the same list object again does not refresh the combo, so the source
                // is set to null first.
                comboBoxPlant.DataSource = null;
                comboBoxPlant.DataSource = list;
                comboBoxPlant.SelectedIndex = -1;
                comboBoxPlant.SelectedIndexChanged += comboBoxPlant_SelectedIndexChanged;
            }

            SetUIAfterGetConfiguration();
            SetMode(ExpandedMode.Configuration);
        }

        /// <summary>
        /// Loads a hub configuration for the selected plant. After a confirmation when a hub is
        /// already loaded, it shows the spinner and sends a cloud or local request. The callback
        /// parses the reply, and the final UI state is set on the UI thread.
        /// </summary>
        private async void RequestConfiguration()
        {
            if (hubLoaded)
            {
                if (MessageBox.Show(this, SysGWSmartHomeCustomLanguages.configRunning1 + "\r\n" + SysGWSmartHomeCustomLanguages.configRunning2, SysGWSmartHomeCustomLanguages.configRunningCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    return;
            }                

            SetWaitingCursor();
            labelRequestConfiguration.Visible = false;
            pictureBoxRequestConfiguration.Visible = true;

            SysGWSmartHomePlant plant = null;
            if (comboBoxPlant.SelectedIndex != -1)
                plant = (SysGWSmartHomePlant)comboBoxPlant.SelectedItem;

            // The combo index becomes the enum through its numeric text. An index of -1 parses to
            // an undefined value that matches neither switch case below.
            Enum.TryParse(comboBoxWorkingMode.SelectedIndex.ToString(), out SysGWSmartHomeLoadType loadType);

            // Without a plant nothing is sent, and the request label stays hidden.
            if (plant == null)
            {
                pictureBoxRequestConfiguration.Visible = false;
                SetDefaultCursor();
                return;
            }

            // serverError is captured by the callback and by its posted UI block. Any non-empty
            // value there ends in an error dialog.
            string serverError = null;
            // Cleared so that later status polls no longer request a conflict check.
            CheckConflict = false;

            try
            {
                DelegatingCallback response = new DelegatingCallback(
                    async (content, resp) =>
                    {
                        bool configurationLoaded = false;
                        try
                        {
                            string error = "";
                            // A literal "null" payload counts as no configuration, as does an
                            // empty one. Both end with the request label shown and no error
                            // dialog.
                            if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-createConfiguration", content, ref error, out MakeLogin))
                            {
                                ShowServerError(this, error);
                            }
                            else if (!String.IsNullOrEmpty(error) && error != "null")
                            {
                                if (ParseConfiguration(error))
                                {
                                    // The hub takes the plant's id only after a successful parse.
                                    // The IEEE and batteryless ids are queued in
                                    // scheduledParameterFetching, which CheckConfiguration sends
                                    // once the warmup state moves above 1.
                                    HubInstance.hubIdentifier = plant.Info.id;
                                    List<string> allIeeeList = new List<string>();
                                    allIeeeList.AddRange(GetIEEEList());
                                    allIeeeList.AddRange(GetBatterylessId());
                                    scheduledParameterFetching = allIeeeList;
                                    UpdateSmartplates();
                                    configurationLoaded = true;
                                }
                                else
                                {
                                    // On a failed parse, the parser's last error is appended after
                                    // a blank line when there is one.
                                    serverError = SysGWSmartHomeCustomLanguages.configurationNotFound;
                                    if (!String.IsNullOrEmpty(HubInstance.LastParseError))
                                        serverError += "\r\n\r\n" + HubInstance.LastParseError;
                                }                                
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions raised while handling the reply are kept in serverError
                            // and shown by the posted block.
                            serverError = ex.Message;
                        }
                        ui.Post(_ =>
                        {
                            // The spinner is hidden in every outcome. The label is shown again on
                            // an error or on a missing configuration, and otherwise the loaded
                            // configuration is displayed.
                            pictureBoxRequestConfiguration.Visible = false;
                            SetDefaultCursor();
                            if (!String.IsNullOrEmpty(serverError))
                            {
                                labelRequestConfiguration.Visible = true;
                                ShowServerError(this, serverError);
                            }
                            else if (!configurationLoaded)
                            {
                                labelRequestConfiguration.Visible = true;
                            }
                            else
                                SetUIAfterGetConfiguration(true);
                        }, null);
                    }, null
                );

                // Only CLOUD and LOCAL send a request, and the one callback handles both replies
                // the same way.
                switch (loadType)
                {
                    case SysGWSmartHomeLoadType.CLOUD:
                        WriteCloudConfiguration(response, plant);
                        break;
                    case SysGWSmartHomeLoadType.LOCAL:
                        HubInstance.GWSmartHome.ServerRequest.CreateConfiguration(response, plant.Info.id);
                        break;
                }
            }
            catch (Exception ex)
            {
                serverError = ex.Message;
            }
        }
        
        private void WriteCloudConfiguration(DelegatingCallback response, SysGWSmartHomePlant plant)
        {
            // The device JSON is built from the plant's device token, which GetPlantToken stored.
            // It is sent together with the user's id and refresh tokens and the plant id.
            string device = login.login_manager.GetDeviceJson(HubInstance.token_device);
            HubInstance.GWSmartHome.ServerRequest.WriteCloudConfiguration(response, HubInstance.token_id, HubInstance.token_refresh, plant.Info.id, device);
        }

        private void buttonRequestConfiguration_Click(object sender, EventArgs e)
        {
            RequestConfiguration();
        }
        
        /// <summary>
        /// fromCloud lets the configuration show right after a cloud load, before the next poll
        /// sets hubLoaded. Both paths still require IsServerReady.
        /// </summary>
        private void SetUIAfterGetConfiguration(bool fromCloud = false)
        {
            pictureBoxRequestConfiguration.Visible = false;

            // `|` on two bools gives the same result as `||` here, because both operands are plain
            // reads.
            if (IsServerReady && (hubLoaded | fromCloud))
            {
                EnableMenu(true);

                // With GatewayHub null, the ?. yields null, which concatenates as empty, so the
                // label ends after the "loaded" text.
                statusLabelLoadedConfiguration.Text = SysGWSmartHomeCustomLanguages.configLoaded + " " + HubInstance.GatewayHub?.InstallationName;

                labelConfigurationName.Text = HubInstance.name;
                labelConfigurationHubID.Text = HubInstance.hubIdentifier;
                labelConfigurationLastEdit.Text = HubInstance.load_date.ToString("yyyy/MM/dd");

                panelNoConfig.Visible = false;
                panelConfigurationLastEdit.Visible = true;
                panelConfigurationHubID.Visible = true;
                panelConfigurationName.Visible = true;

                tvChannels.ExpandAll();
            }
            else
            {
                statusLabelLoadedConfiguration.Text = SysGWSmartHomeCustomLanguages.configNotLoaded;
                panelNoConfig.Visible = true;
                panelConfigurationLastEdit.Visible = false;
                panelConfigurationHubID.Visible = false;
                panelConfigurationName.Visible = false;
            }
        }

        private void comboBoxWorkingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception, such as one from the cloud login, is swallowed and leaves the panels
            // as set up to that point.
            try
            {
                Enum.TryParse(comboBoxWorkingMode.SelectedIndex.ToString(), out SysGWSmartHomeLoadType loadType);
                // A mode switch clears the plant list and disables the request panel until a plant
                // is selected again.
                comboBoxPlant.DataSource = null;
                panelRequestConfiguration.Enabled = false;
                switch (loadType)
                {
                    case SysGWSmartHomeLoadType.CLOUD:
                        #region login cloud
                        LoginCloud();
                        break;
                    #endregion
                    case SysGWSmartHomeLoadType.LOCAL:
                        #region mosquitto
                        // Local mode needs no login. Its plants are fetched from the server when
                        // the plant list drops down.
                        panelLogin.Visible = false;
                        panelPlant.Visible = true;
                        panelPlant.Enabled = true;
                        #endregion
                        break;
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// The cloud login lives in its own method: its login manager stands on WPF, which mono
        /// cannot load, and a method is compiled only when it first runs.
        /// </summary>
        private void LoginCloud()
        {
            // Restores the cloud session from the tokens stored on HubInstance instead of asking
            // for a new login.
            panelLogin.Visible = true;

            // A new TokenInfo replaces whatever the manager held, so only HubInstance's tokens are
            // used.
            login.login_manager.Token = new TokenInfo();
            login.login_manager.Token.id_token = HubInstance.token_id;
            login.login_manager.Token.refresh_token = HubInstance.token_refresh;
            login.login_manager.LoginWithToken();

            SetLogin();

            // Reselects the entry for the current hub. SetLogin reattached the selection handler,
            // so this also fetches that plant's token. If several entries match the last one wins,
            // and no match leaves the index at -1.
            int index = 0;
            foreach (object plant in (comboBoxPlant.Items))
            {
                if (((SysGWSmartHomePlant)plant).Info.id == HubInstance.hubIdentifier)
                {
                    comboBoxPlant.SelectedIndex = index;
                }
                index++;
            }
        }

        /// <summary>
        /// Acts only in local mode while online. It refreshes the plant list from the server each
        /// time the list opens, with the request running synchronously on the UI thread.
        /// </summary>
        private void comboBoxPlant_DropDown(object sender, EventArgs e)
        {
            SetWaitingCursor();
            Enum.TryParse(comboBoxWorkingMode.SelectedIndex.ToString(), out SysGWSmartHomeLoadType loadType);                        

            if (loadType == SysGWSmartHomeLoadType.LOCAL && isOnline)
            {
                string plantResponse = "";
                // On failure plantResponse holds the error text, and on success a JSON array of
                // hub names.
                if (!HubInstance.GWSmartHome.ServerRequest.GetPlants(ref plantResponse, false))
                {
                    ShowServerError(this, plantResponse);
                    return;
                }

                List<string> hubsFound = JsonConvert.DeserializeObject<List<string>>(plantResponse);

                List<string> ieeeHubs =
                  HubInstance.GWSmartHome.EditingList.Cast<SysGWSmartHomeHub>().Select(h => h.hubIdentifier).ToList();

                List<SysGWSmartHomePlant> list = new List<SysGWSmartHomePlant>();
                // A JSON "null" deserializes to null and yields an empty list.
                if (hubsFound != null)
                {
                    foreach (string hubName in hubsFound)
                    {
                        // Same filter as in SetLogin: hubs that belong to other entries of
                        // EditingList are left out, but the current hub's own id is kept.
                        if (!ieeeHubs.Contains(hubName) || hubName == HubInstance.hubIdentifier)
                        {
                            PlantInfo tmpPlant = new PlantInfo();
                            tmpPlant.id = hubName;
                            list.Add(new SysGWSmartHomePlant(tmpPlant));
                        }
                    }
                }

                // Remembers the selected plant id so it can be reselected in the new list.
                int curIndex = comboBoxPlant.SelectedIndex;
                string curPlant = "";
                if (curIndex != -1)
                {
                    curPlant = ((SysGWSmartHomePlant)comboBoxPlant.SelectedItem).Info.id;
                }

                comboBoxPlant.SelectedIndexChanged -= comboBoxPlant_SelectedIndexChanged;
                comboBoxPlant.DataSource = list;
                comboBoxPlant.SelectedIndex = -1;

                // newIndex ends at the position of the match, or at the last index when nothing
                // matches, which is why it is reset to -1 below. Example: old "B" at index 2, new
                // list [A, B], newIndex 1.
                int newIndex = -1;
                bool plantFound = false;
                foreach (SysGWSmartHomePlant plant in list)
                {
                    newIndex++;
                    if (plant.Info.id == curPlant)
                    {
                        plantFound = true;
                        break;
                    }
                }

                if (!plantFound)
                    newIndex = -1;

                // When the position changes, the handler is attached first so the new selection
                // runs it. In the example, 2 becomes 1 and the handler fires. When the position is
                // the same, the index is set while detached, so no event is raised.
                if (newIndex != curIndex)
                {
                    comboBoxPlant.SelectedIndexChanged += comboBoxPlant_SelectedIndexChanged;
                    comboBoxPlant.SelectedIndex = newIndex;
                }
                else
                {
                    comboBoxPlant.SelectedIndex = newIndex;
                    comboBoxPlant.SelectedIndexChanged += comboBoxPlant_SelectedIndexChanged;
                }
            }
            SetDefaultCursor();
        }
        
        /// <summary>
        /// Ignores a cleared selection. In cloud mode it fetches the plant token and enables the
        /// request panel only when token_device is non-empty, while local mode enables the panel at
        /// once. This handler never disables the panel.
        /// </summary>
        private void comboBoxPlant_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxPlant.SelectedIndex != -1)
            {
                SysGWSmartHomePlant plant = (SysGWSmartHomePlant)comboBoxPlant.SelectedItem;

                Enum.TryParse(comboBoxWorkingMode.SelectedIndex.ToString(), out SysGWSmartHomeLoadType loadType);

                if (loadType == SysGWSmartHomeLoadType.CLOUD)
                {
                    GetPlantToken(plant);

                    if (!string.IsNullOrEmpty(HubInstance.token_device))
                        panelRequestConfiguration.Enabled = true;
                }
                else
                {
                    panelRequestConfiguration.Enabled = true;
                }
            }
        }

        private void GetPlantToken(SysGWSmartHomePlant plant)
        {
            // Asks the login manager for the plant's token. A missing Jwt stores null in
            // token_device.
            login.login_manager.GetPlantToken(plant.Info.id);

            HubInstance.token_device = login.login_manager.Jwt?.jwt;
        }

        private bool ParseConfiguration(string configuration)
        {
            // Returns false only when non-empty text parses without a GatewayHub. A success copies
            // the name, the date and the raw JSON to HubInstance, and that json is what the push
            // and overwrite requests send. Empty input returns true and changes nothing.
            if (!String.IsNullOrEmpty(configuration))
            {
                HubInstance.ParseProject(configuration);

                if (HubInstance.GatewayHub == null)
                    return false;

                HubInstance.name = HubInstance.GatewayHub.InstallationName;
                HubInstance.load_date = HubInstance.GatewayHub.LastModified;

                HubInstance.json = configuration;
            }
            return true;
        }

        private void flpConfiguration_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control control in flpConfiguration.Controls)
            {
                // Keeps each child as wide as the panel minus a 10 px margin: a client width of
                // 400 gives children 390 wide.
                control.Width = flpConfiguration.ClientSize.Width - 10;
            }   
        }

        private void DiagnosticPageOrganize(bool enable)
        {
            // Switches the overwrite and create buttons and the device, property and warmup groups
            // together.
            buttonOverwrite.Enabled = enable;
            buttonCreateConfiguration.Enabled = enable;
            groupBoxDevices.Visible = enable;
            groupBoxProperties.Visible = enable;
            groupBoxWarmup.Visible = enable;            
        }

        private void InitDiagnosticCombo(bool enabled)
        {
            // The device controls are cleared at once on the UI thread. When enabled is true,
            // devices are then collected on a worker thread and posted back; when false, the
            // controls only stay cleared.
            checkComboBoxResetDeviceIEEE.HeaderTitle = SysGWSmartHomeCustomLanguages.selectDevices;
            checkComboBoxResetDeviceIEEE.CheckBoxItems.Clear();
            comboBoxPreviousIEEE.DataSource = null;
            comboBoxSpecificIeee.DataSource = null;

            Task.Run(()  =>
            {
                if (enabled)
                {

                    // Configured network channels supply the name from their description and the
                    // IEEE looked up from the channel id.
                    List<FunctionChannel> networkChannels = GetNetworkChannels();
                    List<SysGWSmartHomeGenericChannelInfo> zigbeeDevices = new List<SysGWSmartHomeGenericChannelInfo>();
                    if (networkChannels != null)
                    {
                        foreach (FunctionChannel channel in networkChannels)
                        {
                            zigbeeDevices.Add(new SysGWSmartHomeGenericChannelInfo() { Name = channel.Description, IEEE = GetIEEE(channel.Id) });
                        }

                    }

                    // Announced devices supply a model name and IEEE and feed only the new-IEEE
                    // combo.
                    List<AnnouncedDevice> announcedDevices = getAnnouncedDevices();
                    List<SysGWSmartHomeGenericChannelInfo> zigbeeDevices2 = new List<SysGWSmartHomeGenericChannelInfo>();
                    foreach (AnnouncedDevice device in announcedDevices)
                    {
                        zigbeeDevices2.Add(new SysGWSmartHomeGenericChannelInfo() { Name = device.modelName, IEEE = device.ieee});
                    }

                    ui.Post(_ =>
                    {


                        // The previous, specific and reset lists are filled only when at least one
                        // channel exists. The new-IEEE combo is always rebound, possibly to an
                        // empty list.
                        if (zigbeeDevices.Count > 0)
                        {
                            // Each combo gets its own copy from ToList, so the combos do not share
                            // the one binding position that two combos bound to the same list
                            // object would share.
                            comboBoxPreviousIEEE.DataSource = zigbeeDevices.ToList();
                            comboBoxPreviousIEEE.SelectedIndex = -1;
                            AutoSizeDropDownWidth(comboBoxPreviousIEEE);

                            comboBoxSpecificIeee.DataSource = zigbeeDevices.ToList();
                            comboBoxSpecificIeee.SelectedIndex = -1;
                            AutoSizeDropDownWidth(comboBoxSpecificIeee);

                            // BeginUpdate and EndUpdate hold the redraw while the items are added,
                            // each one unchecked.
                            checkComboBoxResetDeviceIEEE.BeginUpdate();
                            checkComboBoxResetDeviceIEEE.CheckBoxItems.Clear();
                            foreach (SysGWSmartHomeGenericChannelInfo device in zigbeeDevices)
                            {
                                checkComboBoxResetDeviceIEEE.CheckBoxItems.Add(device, false);
                            }
                            checkComboBoxResetDeviceIEEE.EndUpdate();
                        }

                        comboBoxNewIEEE.DataSource = zigbeeDevices2.ToList();
                        comboBoxNewIEEE.SelectedIndex = -1;
                        AutoSizeDropDownWidth(comboBoxNewIEEE);

                    }, null);
                }
            });
        }

        private void checkBoxRetryAll_CheckedChanged(object sender, EventArgs e)
        {
            // Driven by checkBoxReadStatus: while read status is checked, retry-all is unchecked
            // and disabled, which keeps the two options apart.
            checkBoxRetryAll.Enabled = !checkBoxReadStatus.Checked;

            if (checkBoxReadStatus.Checked)
            {
                checkBoxRetryAll.Checked = false;
            }
        }

        private void comboBoxSpecificIeee_CheckedChanged(object sender, EventArgs e)
        {
            // The specific-device combo is usable only while its checkbox is checked, and
            // unchecking clears its selection.
            comboBoxSpecificIeee.Enabled = checkBoxSpecificIeee.Checked;

            if (!checkBoxSpecificIeee.Checked)
            {
                comboBoxSpecificIeee.SelectedIndex = -1;
            }
        }

        private void buttonWarmup_Click(object sender, EventArgs e)
        {
            // ieee stays null unless the specific-device box is checked. When the box is checked
            // but no valid device is selected, no request is sent.
            string ieee = null;

            if (checkBoxSpecificIeee.Checked)
            {
                if (comboBoxSpecificIeee.SelectedIndex != -1)
                {
                    SysGWSmartHomeGenericChannelInfo device = comboBoxSpecificIeee.SelectedItem as SysGWSmartHomeGenericChannelInfo;
                    if (device != null)
                    {
                        ieee = device.IEEE;
                    }
                    else
                        return;
                }
                else
                    return;
            }

            bool retryAll = checkBoxRetryAll.Checked;
            bool readStatus = checkBoxReadStatus.Checked;

            // The retry and read-status flags are passed as the checkboxes show them, for the
            // current hub.
            HubInstance.GWSmartHome.ServerRequest.WarmupDevice(HubInstance.hubIdentifier, ieee, retryAll, readStatus);
        }

        private void buttonOverwrite_Click(object sender, EventArgs e)
        {
            string error = "";
            // Sends the local configuration JSON to the server under the current hub id. Only a
            // failure is reported to the user.
            if (!WriteLocalConfigurationToServer(HubInstance.hubIdentifier, HubInstance.json, ref error))
            {
                ShowServerError(this, error);
                return;
            }      
        }

        private void buttonRefreshProperties_Click(object sender, EventArgs e)
        {
            // Calls the parameterless UpdateReportedProperty, unlike the warmup path in
            // CheckConfiguration, which passes the queued id list.
            UpdateReportedProperty();
        }
        
        private void flpDiagnostic_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control control in flpDiagnostic.Controls)
            {
                // Same sizing rule as the configuration panel: each child is the client width
                // minus 10 px.
                control.Width = flpDiagnostic.ClientSize.Width - 10;
            }
        }
    }
}
