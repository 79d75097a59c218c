/*
 * Runs the gateway's device join workflow on this form: it opens and closes the join permit, polls
 * permit status and announced devices from two threading timers, and lists candidate devices in a
 * checked list so the user can add or release them. Timer and server callbacks run off the UI
 * thread, so they hand UI work to the ui context, BeginInvoke or Invoke. The flags permitEnabled
 * and permitFetchEnabled gate the polling, and prevPermitStatus makes sure status handling runs
 * only when the permit opens or closes. After devices are added or released, the hub configuration
 * is read and parsed again, and the device tree is refreshed.
 */
namespace sysComponents
{
  using commComponents;
  using Zenbeto.HappyHome20.ObjModel;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using sysComponents.Resources;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using System.Windows.Forms.VisualStyles;
  using Utils;

  public partial class GWSmartHomeViewer : Form
  {
    #region Permit API Callbacks

    /// <summary>
    /// Advances the elapsed-open clock once per Windows Forms timer tick; for example 125 seconds
    /// shows as 02:05, and minutes are not wrapped, so 6000 seconds shows as 100:00.
    /// </summary>
    private void Timer_Tick(object sender, EventArgs e)
    {
      _seconds++;
      int min = _seconds / 60;
      int sec = _seconds % 60;
      labelTimeOpen.Text = $"{min:00}:{sec:00}";
    }

    /// <summary>
    /// Asks the server to open the permit; the displayed state then follows the reply, while the
    /// actual open or closed transitions come later from PermitJoinLog_Callback.
    /// </summary>
    private void btnPermitJoin_Click(object sender, EventArgs e)
    {
      SysGWSmartHomeUtility.SetWaitingCursor();

      string response = "";
      if (!HubInstance.GWSmartHome.ServerRequest.OpenPermit(HubInstance.hubIdentifier, 254, false, ref response))
      {
        SysGWSmartHomeUtility.ShowServerError(this, response);
        SysGWSmartHomeUtility.SetDefaultCursor();
        return;
      }
      btnOpenPermit.Enabled = false;
      this.labelPermitError.Visible = false;
      this.labelNetworkTime.Visible = true;
      this.labelDeviceCount.Text = "-";
      // Applies the select-all checkbox to whatever items are still listed.
      this.ChangeCheckDevice(checkBoxDevices.Checked);

      // A reply that parses as false means the permit did not open, so the error shows and the
      // button is re-enabled; a reply that does not parse as a boolean leaves the UI in its opened
      // state.
      if (bool.TryParse(response, out bool resp))
      {
        if (resp == false)
        {
          this.labelPermitError.Visible = true;
          btnOpenPermit.Enabled = true;
        }
      }

      SysGWSmartHomeUtility.SetDefaultCursor();
    }

    /// <summary>
    /// Threading-timer callback that polls announced devices while the permit is open; it returns
    /// at once unless both permitFetchEnabled and permitEnabled are set.
    /// </summary>
    private void PermitFetchDevices_Callback(object state)
    {
      string response;
      try
      {
        if (!this.permitFetchEnabled || !this.permitEnabled)
        {
          return;
        }

        // Stops the timer during the synchronous request so that a slow reply cannot overlap the
        // next tick; the timer is re-armed afterwards.
        this.permitFetchDevices.Change(Timeout.Infinite, Timeout.Infinite);

        response = "";
        if (!HubInstance.GWSmartHome.ServerRequest.FetchAnnouncedDevices(HubInstance.hubIdentifier, ref response))
        {
          SysGWSmartHomeUtility.ShowServerError(this, response);
        }
        else if (!string.IsNullOrEmpty(response))
        {
          // Binding must happen on the UI thread, so the update is posted to the ui context
          // together with the captured reply.
          this.ui.Post((_) =>
          {
            PermitFetchDevicesUpdate(response);
          }, null);
        }
        // Restarts polling after a one-second delay and then every five seconds.
        this.permitFetchDevices.Change(1000, 5000);
      }
      catch { }
    }

    /// <summary>
    /// The reply is a JSON array of IEEE address strings, which is copied into a fresh
    /// announcedDevices list.
    /// </summary>
    private void PermitFetchDevicesUpdate(string response)
    {
      this.announcedDevices = new List<string>();
      this.announcedDevices.AddRange(JsonConvert.DeserializeObject<List<string>>(response));

      if (announcedDevices != null)
      {
        this.addAnnouncedDevices(announcedDevices);
      }
    }

    /// <summary>
    /// Turns bare IEEE strings into AnnouncedDevice rows, leaves out devices the hub already knows,
    /// and rebinds the list only when the set of addresses has changed.
    /// </summary>
    private void addAnnouncedDevices(List<string> announcedDevices)
    {
      try
      {
        List<AnnouncedDevice> list = new List<AnnouncedDevice>();
        foreach (string ieee in announcedDevices)
        {
          AnnouncedDevice ad = new AnnouncedDevice() { ieee = ieee };
          list.Add(ad);
        }
        //remove mini plus
        list.Remove(list.FirstOrDefault(ad => SysGWSmartHomeUtility.MINIGW.Contains(ad.modelName)));

        List<AnnouncedDevice> source = new List<AnnouncedDevice>();
        foreach (AnnouncedDevice ad in list)
        {
          // A device counts as known when the part of its IndividualAddress after the first colon
          // equals the IEEE, so "x:abcd" matches "abcd"; an address without a colon throws, and
          // the outer catch swallows the whole update.
          if (!this.HubInstance.GatewayHub.Devices.Any(d => d.IndividualAddress.Split(':')[1] == ad.ieee))
          {
            source.Add(ad);
          }
        }

        var currentDataSource = this.checkedListBoxAnnouncedDevices.DataSource as List<AnnouncedDevice>;
        bool isDataSourceChanged = true;

        // The comparison ignores order, which avoids rebinding on every poll, since a rebind would
        // clear the checks the user has already made.
        if (currentDataSource != null && source != null)
        {
          var sourceIeeeSet = new HashSet<string>(currentDataSource.Select(x => x.ieee));
          var newIeeeSet = new HashSet<string>(source.Select(x => x.ieee));

          isDataSourceChanged = !sourceIeeeSet.SetEquals(newIeeeSet);
        }

        if (isDataSourceChanged)
        {
          this.checkedListBoxAnnouncedDevices.DataSource = source;
          this.labelDeviceCount.Text = source.Count.ToString();
        }
      }
      catch { }
    }

    /// <summary>
    /// One-shot polling of permit status: the timer is stopped, queried, then re-armed with an
    /// infinite period, so each poll starts about one second after the previous one finishes. It
    /// keeps re-arming even while permitEnabled is false.
    /// </summary>
    private void PermitJoinLog_Callback(object state)
    {
      try
      {
        permitLog.Change(Timeout.Infinite, Timeout.Infinite);

        if (this.permitEnabled)
        {
          string response = "";
          if (!HubInstance.GWSmartHome.ServerRequest.LogPermit(HubInstance.hubIdentifier, ref response))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
          }
          else if (!string.IsNullOrEmpty(response))
          {
            bool status;
            if (bool.TryParse(response, out status))
            {
              // Only a reply that parses as a boolean reaches the status handler; other text is
              // ignored.
              this.PermitJoinStatus(status);
            }
          }
        }
        permitLog.Change(1000, Timeout.Infinite);
      }
      catch { }
    }

    /// <summary>
    /// Called from the timer thread, so the update is queued on the form's thread with BeginInvoke.
    /// </summary>
    private void PermitJoinStatus(bool status)
    {
      try
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke((MethodInvoker)(() =>
          {
            PermitJoinStatusUpdate(status);
          }));
        }
        else
        {
          PermitJoinStatusUpdate(status);
        }
      }
      catch { }
    }

    /// <summary>
    /// Acts only when the status differs from prevPermitStatus, so repeated identical polls do
    /// nothing.
    /// </summary>
    private void PermitJoinStatusUpdate(bool status)
    {
      if (prevPermitStatus != status)
      {
        if (status)
        {
          // Opening replaces any earlier stopwatch timer, resets the count to zero, and clears and
          // locks the list until the permit closes again.
          if (_timer != null)
          {
            _timer.Stop();
            _timer.Dispose();
          }

          _timer = new System.Windows.Forms.Timer();
          _timer.Interval = 1000;
          _timer.Tick += new EventHandler(Timer_Tick);
          _seconds = 0;
          _timer.Start();
          labelTimeOpen.Text = "00:00";
          labelTimeOpen.Visible = true;
          labelPermitError.Visible = false;
          checkedListBoxAnnouncedDevices.DataSource = null;
          checkedListBoxAnnouncedDevices.Enabled = false;
          checkBoxDevices.Enabled = false;
        }
        else
        {
          labelTimeOpen.Visible = false;
        }

        // While open, only the close button is active; add and release stay off until items are
        // checked again.
        btnAnnouncedDevices.Enabled = !status;
        btnOpenPermit.Enabled = !status;
        btnClosePermit.Enabled = status;
        btnAddDevices.Enabled = false;
        btnReleaseDevices.Enabled = false;

        // Announced-device polling runs only while the permit is open.
        this.permitFetchEnabled = status;
        // On closing, the final announced list is fetched and bound before CleanAnnouncedDevice
        // runs, because the order matters: cleaning first would leave nothing to show. The clean
        // call's result is not checked.
        if (status == false)
        {
          List<AnnouncedDevice> list = getAnnouncedDevices();
          FetchAnnouncedDevices(list);
          string response = "";
          HubInstance.GWSmartHome.ServerRequest.CleanAnnouncedDevice(HubInstance.hubIdentifier, ref response);
        }

        prevPermitStatus = status;
      }
    }

    private void btnCloseJoin_Click(object sender, EventArgs e)
    {
      this.ClosePermitJoin(HubInstance.hubIdentifier);
    }

    /// <summary>
    /// Reads full announced-device records from the server, drops the first mini-gateway match and
    /// any device already on the hub; a server error shows a message and returns an empty list.
    /// </summary>
    private List<AnnouncedDevice> getAnnouncedDevices()
    {
      List<AnnouncedDevice> result = new List<AnnouncedDevice>();

      string response = "";
      if (!HubInstance.GWSmartHome.ServerRequest.GetAnnouncedDevices(HubInstance.hubIdentifier, ref response))
      {
        SysGWSmartHomeUtility.ShowServerError(this, response);
        return new List<AnnouncedDevice>();
      }

      if (!string.IsNullOrEmpty(response))
      {
        List<AnnouncedDevice> list = JsonConvert.DeserializeObject<List<AnnouncedDevice>>(response);
        //remove mini plus
        list.Remove(list.FirstOrDefault(ad => SysGWSmartHomeUtility.MINIGW.Contains(ad.modelName)));

        foreach (AnnouncedDevice ad in list)
        {
          if (!this.HubInstance.GatewayHub.Devices.Any(d => d.IndividualAddress.Split(':')[1] == ad.ieee))
          {
            result.Add(ad);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Rebinds the list between BeginUpdate and EndUpdate, with _isBinding set so that the
    /// ItemCheck handler ignores the checks this causes. An empty or null list leaves the list
    /// cleared with "-" and does not change whether the controls are enabled.
    /// </summary>
    private void FetchAnnouncedDevices(List<AnnouncedDevice> announcedList)
    {
      _isBinding = true;
      checkedListBoxAnnouncedDevices.BeginUpdate();
      checkedListBoxAnnouncedDevices.DataSource = null; // clear old data
      this.labelDeviceCount.Text = "-";

      try
      {
        if (announcedList != null && announcedList.Count > 0)
        {
          this.checkedListBoxAnnouncedDevices.Enabled = true;
          this.checkBoxDevices.Enabled = true;
          checkedListBoxAnnouncedDevices.DataSource = announcedList;
          this.labelDeviceCount.Text = announcedList.Count.ToString();
          // Unchecking select-all raises CheckedChanged and clears every item check while
          // _isBinding is still true.
          checkBoxDevices.Checked = false;
        }
      }
      catch { }

      checkedListBoxAnnouncedDevices.EndUpdate();
      _isBinding = false;
    }

    private void btnAnnouncedDevices_Click(object sender, EventArgs e)
    {
      btnAddDevices.Enabled = false;
      btnReleaseDevices.Enabled = false;

      List<AnnouncedDevice> list = getAnnouncedDevices();
      FetchAnnouncedDevices(list);
    }

    /// <summary>
    /// ItemCheck fires before the state changes, so CheckedItems still includes the item being
    /// unchecked. A count of 1 while unchecking means nothing will remain checked and the buttons
    /// turn off; with two checked items, unchecking one gives a count of 2 and the buttons stay on.
    /// </summary>
    private void checkedListBoxAnnouncedDevices_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (_isBinding || e.Index < 0)
      {
        return;
      }

      if (!(checkedListBoxAnnouncedDevices.Items[e.Index] is AnnouncedDevice)) { return; }

      btnAddDevices.Enabled = true;
      btnReleaseDevices.Enabled = true;
      if (e.NewValue == CheckState.Unchecked && checkedListBoxAnnouncedDevices.CheckedItems.Count == 1)
      {
        btnAddDevices.Enabled = false;
        btnReleaseDevices.Enabled = false;
      }
    }

    private void btnAddDevices_Click(object sender, EventArgs e)
    {
      this.AddDevices();
    }

    /// <summary>
    /// Splits the checked items into known models and ones reported as "UNKN"; only known ones are
    /// sent to the server, and unknown ones trigger a warning.
    /// </summary>
    private async void AddDevices()
    {
      SysGWSmartHomeUtility.SetWaitingCursor();

      // Cast throws if any list item is not an AnnouncedDevice.
      List<AnnouncedDevice> checkedItems = checkedListBoxAnnouncedDevices.CheckedItems.Cast<AnnouncedDevice>().ToList();
      List<AnnouncedDevice> knownItems = checkedItems.Where(f => f.modelName != "UNKN").ToList();
      List<AnnouncedDevice> unknownItems = checkedItems.Where(f => f.modelName == "UNKN").ToList();
      List<AnnouncedDevice> allItems = checkedListBoxAnnouncedDevices.Items.Cast<AnnouncedDevice>().ToList();

      this.panelNetwork.Enabled = false;
      // Both polling flags are cleared so that timer callbacks do not rebind the list during the
      // add.
      this.permitEnabled = false;
      this.permitFetchEnabled = false;
      this.checkedListBoxAnnouncedDevices.Enabled = false;
      this.checkBoxDevices.Enabled = false;

      // Nothing checked at all: the panel and permit polling come back without any server call.
      if (knownItems == null || knownItems.Count == 0)
      {
        if (unknownItems == null || unknownItems.Count == 0)
        {
          this.panelNetwork.Enabled = true;
          this.permitEnabled = true;
          SysGWSmartHomeUtility.SetDefaultCursor();
          return;
        }
      }

      // Only unknown devices checked: the warning is shown and nothing is sent.
      if (knownItems == null || knownItems.Count == 0)
      {
        this.checkedListBoxAnnouncedDevices.Enabled = true;
        checkBoxDevices.Checked = false;
        ChangeCheckDevice(checkBoxDevices.Checked);
        this.permitEnabled = true;
        this.panelNetwork.Enabled = true;
        this.HandleUnknownDevices();
        SysGWSmartHomeUtility.SetDefaultCursor();
        return;
      }

      var ieeeList = knownItems.Select(item => item.ieee).ToList();

      string serializedIeeeList = Newtonsoft.Json.JsonConvert.SerializeObject(ieeeList);

      // Completion callback for the asynchronous add; on success the reply carries the new hub
      // project JSON.
      Utils.DelegatingCallback cb = new Utils.DelegatingCallback((content, resp) =>
      {
        try
        {
          string hubProject = "";

          if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-addDevices", content, ref hubProject, out MakeLogin))
          {
            SysGWSmartHomeUtility.ShowServerError(this, hubProject);
          }
          else if (!string.IsNullOrEmpty(hubProject))
          {
            // ReloadConfiguration marshals itself with Invoke; passing ieeeList schedules
            // parameter fetching for just the added devices.
            ReloadConfiguration(hubProject, true, true, ieeeList);

            this.ui.Post((_) =>
            {
              List<AnnouncedDevice> source = new List<AnnouncedDevice>();
              if (allItems != null)
              {
                // Except removes the added rows by the same objects taken from the list, so only
                // rows that were not added stay listed.
                source = allItems.Except(knownItems).ToList();
              }

              checkedListBoxAnnouncedDevices.Enabled = true; // enable panel only when data are loaded, see FetchAnnouncedDevices
              checkBoxDevices.Enabled = true;
              ChangeCheckDevice(checkBoxDevices.Checked);

              if (source != null && source.Count > 0)
              {
                checkedListBoxAnnouncedDevices.DataSource = source;
                labelDeviceCount.Text = source.Count.ToString();
                btnAddDevices.Enabled = false;
                btnReleaseDevices.Enabled = false;
              }
              else
              {
                checkedListBoxAnnouncedDevices.DataSource = null; // clear old data
                labelDeviceCount.Text = "-";
              }

              if (unknownItems != null && unknownItems.Count > 0)
              {
                HandleUnknownDevices();
              }

            }, null);
          }
          // Queued on every outcome, including a server error, after the list update posted above,
          // so that the panel, cursor and permit polling flag are always restored.
          this.ui.Post((_) =>
          {
            checkBoxDevices.Checked = false;
            ChangeCheckDevice(checkBoxDevices.Checked);
            this.permitEnabled = true;
            this.panelNetwork.Enabled = true;
            SysGWSmartHomeUtility.SetDefaultCursor();
          }, null);
        }
        catch { }
        return Task.CompletedTask;
      }, null);
      HubInstance.GWSmartHome.ServerRequest.AddDevices(this.HubInstance.hubIdentifier, serializedIeeeList, cb);
    }

    /// <summary>
    /// Warns about unknown devices in a message box that closes itself.
    /// </summary>
    private void HandleUnknownDevices()
    {
      AutoCloseMessageBox.Show(
      this,
      SysGWSmartHomeCustomLanguages.unknownDevicesWarning,
      SysGWSmartHomeCustomLanguages.unknownDevicesWarningCaption,
      MessageBoxButtons.OK,
      MessageBoxIcon.Warning,
      MessageBoxDefaultButton.Button1,
      10);
    }

    /// <summary>
    /// Synchronous per-device fetch that merges each returned key into reported_properties,
    /// replacing existing entries; a device whose request fails is skipped.
    /// </summary>
    public void UpdateReportedProperty(List<string> ieeeList)
    {
      foreach (var ieee in ieeeList)
      {
        string reportedParameters = "";
        if (!HubInstance.GWSmartHome.ServerRequest.GetAvailableAnalogValue(HubInstance.hubIdentifier, ieee, ref reportedParameters))
        {
          continue;
        }

        var dict = JsonConvert.DeserializeObject<Dictionary<string, List<AnalogValue>>>(reportedParameters);

        foreach (var kv in dict)
        {
          HubInstance.reported_properties[kv.Key] = kv.Value;
        }
      }
    }

    /// <summary>
    /// Asynchronous full fetch that replaces the whole reported_properties dictionary; the status
    /// label stays visible when the request fails.
    /// </summary>
    public void UpdateReportedProperty()
    {
      this.statusLabelProperties.Visible = true;
      this.statusLabelPropertiesSeparator.Visible = true;

      Utils.DelegatingCallback cb = new Utils.DelegatingCallback((content, resp) =>
      {
        try
        {
          string response = "";

          if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-getAvailableAnalogValues", content, ref response, out MakeLogin))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
          }
          else
          {
            HubInstance.reported_properties = JsonConvert.DeserializeObject<Dictionary<string, List<AnalogValue>>>(response);
            this.ui.Post((_) =>
            {
              this.statusLabelProperties.Visible = false;
              this.statusLabelPropertiesSeparator.Visible = false;
            }, null);
          }
        }
        catch { }
        return Task.CompletedTask;
      }, null);
      HubInstance.GWSmartHome.ServerRequest.GetAvailableAnalogValues(HubInstance.hubIdentifier, cb);
    }

    /// <summary>
    /// The list is cleared first, so a failed request leaves it empty; on success it is replaced by
    /// the deserialized list.
    /// </summary>
    public void UpdateSmartplates()
    {
      HubInstance.smartplates.Clear();
      string response = "";
      if (HubInstance.GWSmartHome.ServerRequest.GetConfiguredDrivers(HubInstance.hubIdentifier, ref response))
      {
        HubInstance.smartplates = JsonConvert.DeserializeObject<List<string>>(response);
      }
    }

    /// <summary>
    /// Invoke blocks a worker-thread caller until parsing and the tree refresh finish on the UI
    /// thread. A null GatewayHub after ParseProject marks a failed parse, and the error text is
    /// extended with LastParseError.
    /// </summary>
    public void ReloadConfiguration(string configuration, bool reloadTree = true, bool setMode = true, List<string> updateProperties = null, bool updateSmartplates = true)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() =>
        {
          ReloadConfiguration(configuration, reloadTree, setMode, updateProperties, updateSmartplates);
        }));
        return;
      }
      if (!string.IsNullOrEmpty(configuration))
      {
        HubInstance.ParseProject(configuration);

        if (HubInstance.GatewayHub == null)
        {
          string errMsg = SysGWSmartHomeCustomLanguages.configurationNotFound;
          if (!string.IsNullOrEmpty(HubInstance.LastParseError))
          {
            errMsg += "\r\n\r\n" + HubInstance.LastParseError;
          }
          SysGWSmartHomeUtility.ShowServerError(this, errMsg);
          return;
        }
        var ieeeList = new List<string>();
        ieeeList.AddRange(this.GetIEEEList());
        ieeeList.AddRange(this.GetBatterylessId());

        // This is set on every successful parse, so a null updateProperties clears any pending
        // fetch.
        scheduledParameterFetching = updateProperties;

        if (updateSmartplates)
        {
          UpdateSmartplates();
        }

        if (reloadTree)
        {
          ReloadTree(setMode);
        }
      }
    }

    /// <summary>
    /// Reads the configuration from the server; with parseOnly true the reply is read but not
    /// applied.
    /// </summary>
    public void ReloadConfiguration(bool parseOnly, bool reloadTree = true, bool setMode = true, List<string> updateProperties = null, bool updateSmartplates = true)
    {
      string response = "";
      if (!HubInstance.GWSmartHome.ServerRequest.ReadLocalConfiguration(HubInstance.hubIdentifier, ref response))
      {
        SysGWSmartHomeUtility.ShowServerError(this, response);
        return;
      }

      if (!parseOnly)
      {
        ReloadConfiguration(response, reloadTree, setMode, updateProperties, updateSmartplates);
      }
    }

    /// <summary>
    /// Compares the server plant JSON with the local one while ignoring the listed properties. If
    /// they differ, Yes adopts the server copy, No writes the local copy to the server, and any
    /// other dialog result leaves both unchanged.
    /// </summary>
    public void CheckConfigurationConflicts(string plantJson)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() =>
        {
          CheckConfigurationConflicts(plantJson);
        }));
        return;
      }
      if (!string.IsNullOrEmpty(plantJson))
      {
        if (!SysGWSmartHomeUtility.JsonEqualsIgnoringProps(plantJson, HubInstance.json, "lastModified", "writes", "globalSettings"))
        {
          DialogResult result = DialogResult.Cancel;
          ConfigurationConflictDialog ccd = new ConfigurationConflictDialog();
          result = ccd.ShowDialog(this);

          if (result == DialogResult.Yes)
          {
            HubInstance.ParseProject(plantJson);
            if (HubInstance.GatewayHub == null)
            {
              string errMsg = SysGWSmartHomeCustomLanguages.configurationNotFound;
              if (!string.IsNullOrEmpty(HubInstance.LastParseError))
              {
                errMsg += "\r\n\r\n" + HubInstance.LastParseError;
              }
              SysGWSmartHomeUtility.ShowServerError(this, errMsg);
              return;
            }
            var ieeeList = new List<string>();
            ieeeList.AddRange(this.GetIEEEList());
            ieeeList.AddRange(this.GetBatterylessId());

            // Adopting the server copy schedules a parameter fetch for every device IEEE and
            // batteryless ID.
            scheduledParameterFetching = ieeeList;

            UpdateSmartplates();
            this.ReloadTree(true);
          }
          else if (result == DialogResult.No)
          {
            string response = "";
            this.WriteLocalConfigurationToServer(HubInstance.hubIdentifier, HubInstance.json, ref response);
          }
        }
      }
    }

    /// <summary>
    /// Unlike ReloadConfiguration, this queues itself with BeginInvoke and does not wait; with
    /// setMode false it does nothing.
    /// </summary>
    private void ReloadTree(bool setMode = true)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(() =>
        {
          ReloadTree(setMode);
        }));
        return;
      }
      if (setMode)
      {
        SetMode(expandMode);
      }
    }

    /// <summary>
    /// Sets every item to the current state of checkBoxDevices; each SetItemChecked raises
    /// ItemCheck, which updates the add and release buttons unless _isBinding is set.
    /// </summary>
    private void ChangeCheckDevice(bool checkState)
    {
      for (int i = 0; i < checkedListBoxAnnouncedDevices.Items.Count; i++)
      {
        checkedListBoxAnnouncedDevices.SetItemChecked(i, checkBoxDevices.Checked);
      }
    }

    private void checkBoxDevices_CheckedChanged(object sender, EventArgs e)
    {
      ChangeCheckDevice(checkBoxDevices.Checked);
    }

    #endregion Permit API Callbacks

    #region Devices API Callbacks

    private void buttonReleaseDevices_Click(object sender, EventArgs e)
    {
      this.ReleaseDevices();
    }

    /// <summary>
    /// Disables the whole form while a background task releases the checked devices, updates the
    /// list, reloads the configuration and closes an open permit; the finally block re-enables the
    /// form only after the task completes.
    /// </summary>
    private async void ReleaseDevices()
    {
      this.Enabled = false;
      try
      {
        SysGWSmartHomeUtility.SetWaitingCursor();
        this.panelNetwork.Enabled = false;
        this.permitEnabled = false;
        this.permitFetchEnabled = false;

        List<AnnouncedDevice> checkedItems = checkedListBoxAnnouncedDevices.CheckedItems.Cast<AnnouncedDevice>().ToList();
        List<AnnouncedDevice> allItems = checkedListBoxAnnouncedDevices.Items.Cast<AnnouncedDevice>().ToList();

        List<string> ieeeList = checkedItems.Select(item => item.ieee).ToList();
        string serializedIeeeList = Newtonsoft.Json.JsonConvert.SerializeObject(ieeeList);

        await Task.Run(() =>
        {
          try
          {
            string response = "";
            // The release reply is not checked; the released rows are removed from the list in any
            // case.
            HubInstance.GWSmartHome.ServerRequest.ReleaseAnnouncedDevice(this.HubInstance.hubIdentifier, serializedIeeeList, ref response);

            List<AnnouncedDevice> uncheckedItems = allItems.Except(checkedItems).ToList();

            this.ui.Post((_) =>
            {
              checkedListBoxAnnouncedDevices.Enabled = true; // enable panel only when data are loaded, see FetchAnnouncedDevices
              this.checkBoxDevices.Enabled = true;
              ChangeCheckDevice(checkBoxDevices.Checked);

              if (uncheckedItems != null && uncheckedItems.Count > 0)
              {
                checkedListBoxAnnouncedDevices.DataSource = uncheckedItems;
                labelDeviceCount.Text = uncheckedItems.Count.ToString();
                btnAddDevices.Enabled = false;
                btnReleaseDevices.Enabled = false;
              }
              else
              {
                checkedListBoxAnnouncedDevices.DataSource = null; // clear old data
                labelDeviceCount.Text = "-";
              }

              btnAddDevices.Enabled = false;
              btnReleaseDevices.Enabled = false;
            }, null);

            this.permitEnabled = true;
            // With parseOnly false, reloadTree true and setMode false, the configuration is
            // re-read, parsed and the smart plates refreshed, but ReloadTree has nothing to do.
            this.ReloadConfiguration(false, true, false);

            if (this.prevPermitStatus)
            {
              this.ClosePermitJoin(HubInstance.hubIdentifier);
            }
          }
          catch { }
          // Posted even after a swallowed exception, so that the network panel comes back.
          this.ui.Post((_) =>
          {
            this.panelNetwork.Enabled = true;
          }, null);

          SysGWSmartHomeUtility.SetDefaultCursor();
        });
      }
      finally
      {
        this.Enabled = true;
        Activate();
      }
    }

    /// <summary>
    /// Asks the server to close the permit; the close button is re-enabled unless the reply is
    /// exactly "True". UI changes are posted because this also runs from the release task.
    /// </summary>
    private void ClosePermitJoin(string hubIdentifier)
    {
      string response = "";

      if (!HubInstance.GWSmartHome.ServerRequest.ClosePermit(HubInstance.hubIdentifier, ref response))
      {
        SysGWSmartHomeUtility.ShowServerError(this, response);
        return;
      }

      this.ui.Post((_) =>
      {
        if (response != "True")
        {
          this.btnClosePermit.Enabled = true;
        }

        this.labelNetworkTime.Visible = false;
      }, null);
    }

    /// <summary>
    /// Opens the bindings dialog modally and dims this form while it is shown.
    /// </summary>
    private void SelectBindingsTab()
    {
      this.Opacity = 0.9;
      Bindings bindings = new Bindings(this);
      bindings.ShowDialog(this);
      this.Opacity = 1;
    }

    /// <summary>
    /// Opens the batteryless dialog modally with the same dimming.
    /// </summary>
    private void SelectBatterylessTab()
    {
      this.Opacity = 0.9;
      Batteryless batteryless = new Batteryless(this);
      batteryless.ShowDialog(this);
      this.Opacity = 1;
    }

    /// <summary>
    /// Opens the smart plates dialog modally with the same dimming.
    /// </summary>
    private void SelectSmartPlateTab()
    {
      this.Opacity = 0.9;
      SmartPlates smartplates = new SmartPlates(this);
      smartplates.ShowDialog(this);
      this.Opacity = 1;
    }

    #endregion Devices API Callbacks

    /// <summary>
    /// Writes the given JSON as the hub configuration; on failure it shows the server error and
    /// returns false.
    /// </summary>
    bool WriteLocalConfigurationToServer(string hubIdentifier, string hubJson, ref string response)
    {
      if (!HubInstance.GWSmartHome.ServerRequest.WriteConfiguration(hubIdentifier, hubJson, ref response))
      {
        SysGWSmartHomeUtility.ShowServerError(this, response);
        return false;
      }
      return true;
    }
  }
}
