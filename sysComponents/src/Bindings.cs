  /*
   * Finds a device reporting itself to a hub, shows its bindings and bindable targets, and adds or
   * removes bindings through the viewer's server request object. A localize search arms two
   * timers. One polls the server's localize log each second on a thread-pool thread and hands any
   * device it finds to the UI thread, which fills the tree, the channel grid and the target list.
   * The other ends the search once the duration has passed. The Tag of the tree's first node is
   * the source channel for every later step. Checking targets asks the server for usable commands,
   * and each add or remove reloads the viewer's configuration and refreshes both grids and the
   * target list.
   */
  using Zenbeto.HappyHome20.ObjModel;
  using Zenbeto.HappyHome20.ObjModel.Channels;
  using Newtonsoft.Json;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows.Forms;

  namespace sysComponents
  {
    /// <summary>
    /// Window that finds a device reporting itself to the hub, lists that device's bindings and
    /// bindable targets, and adds or removes bindings. The hub's full binding list is kept in the
    /// second grid.
    /// </summary>
    public class Bindings : Form
    {
      /// <summary>
      /// Supplies the hub identifier, the server request object, command translations,
      /// configuration reloads and the ui object that work is posted to. Every server call in this
      /// window goes through it.
      /// </summary>
      private GWSmartHomeViewer viewer;
      /// <summary>
      /// Written by buttonLocalize_Click and StopLocalize, and read by the log timer's callback on
      /// another thread to decide whether polling re-arms. While it is true, pressing the localize
      /// button again only toggles the cursor.
      /// </summary>
      private bool isLocalizing;
      /// <summary>
      /// Its callback is LocalizeCallback, which fires every second while a search runs.
      /// </summary>
      private System.Threading.Timer localizeLog;
      /// <summary>
      /// Its callback is LocalizeEnded, which stops the search once the requested duration has
      /// passed.
      /// </summary>
      private System.Threading.Timer localizeDuration;

      /// <summary>
      /// Released in Dispose only when not null. InitializeComponent never assigns it, so Dispose
      /// goes straight on to base.Dispose.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Button buttonLocalizeStop;
      private System.Windows.Forms.Button buttonLocalize;
      private System.Windows.Forms.DataGridView dgwChannelBindings;
      private System.Windows.Forms.Label lblBindings;
      private System.Windows.Forms.Panel plBindingSet;
      private System.Windows.Forms.CheckedListBox checkedListBoxTarget;
      private System.Windows.Forms.Panel panelTargetTitle;
      private System.Windows.Forms.Label lblAddNewBinding;
      private System.Windows.Forms.Panel panelCommand;
      private System.Windows.Forms.Label lblCommand;
      private System.Windows.Forms.ComboBox comboBoxCommand;
      private System.Windows.Forms.Button btnBindAdd;
      private System.Windows.Forms.Panel panelBinding;
      private System.Windows.Forms.Panel panelBindingTitle;
      private System.Windows.Forms.CheckBox checkBoxAllTarget;
      private System.Windows.Forms.Panel panelNewBinding;
      private System.Windows.Forms.TreeView tvBindings;
      private System.Windows.Forms.Panel panelNewBindingTitle;
      private System.Windows.Forms.Label labelTarget;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.DataGridView dgwFullBindings;
      private System.Windows.Forms.Panel panel5;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button buttonRemoveAllBindingsSelected;
      private System.Windows.Forms.Button buttonRemoveAllBindingsFull;

      /// <summary>
      /// Builds the controls and then keeps the viewer. The hub is first contacted from the Load
      /// event, not here.
      /// </summary>
      public Bindings(GWSmartHomeViewer viewer)
      {
        InitializeComponent();
        this.viewer = viewer;
        // Both timers start disarmed (-1 is Timeout.Infinite) and are armed only by
        // buttonLocalize_Click.
        this.localizeDuration = new System.Threading.Timer(new System.Threading.TimerCallback(LocalizeEnded), null, -1, -1);
        this.localizeLog = new System.Threading.Timer(new System.Threading.TimerCallback(LocalizeCallback), null, -1, -1);
      }

      /// <summary>
      /// Matches ListNodes, so a device found on the timer thread can be handed to the UI thread
      /// with BeginInvoke.
      /// </summary>
      public delegate void AddLocalizedDeviceDelegate(List<FunctionChannel> channels, List<BindTable> bindings, List<FunctionChannel> targets);

      /// <summary>
      /// Runs on the UI thread. With null or empty channels it clears only the channel grid and
      /// leaves the tree and the target list as they were.
      /// </summary>
      private void ListNodes(List<FunctionChannel> channels, List<BindTable> bindings, List<FunctionChannel> targets)
      {
        dgwChannelBindings.DataSource = null;
        dgwChannelBindings.Columns.Clear();
        if (channels != null && channels.Count > 0)
        {
          tvBindings.Nodes.Clear();
          // Each node carries its channel in Tag. Node 0's channel is used everywhere as the
          // source channel.
          tvBindings.Nodes.AddRange(AddNodes(channels).ToArray());
          tvBindings.Focus();
          tvBindings.Select();
          // Selecting node 0 matches the channel whose bindings and targets are loaded next.
          tvBindings.SelectedNode = tvBindings.Nodes[0];
          // The bindings and targets fetched by the poller are passed in, so no second request is
          // made for the first channel.
          SetBindedChannels(channels[0], bindings);
          SetBindableTargets(channels[0], targets);
        }
      }

      /// <summary>
      /// Asks the server to enable localizing on the hub for the given number of seconds. On
      /// failure the error text returned through the ref string is shown, and no timer is armed.
      /// </summary>
      private void buttonLocalize_Click(object sender, EventArgs e)
      {
        SysGWSmartHomeUtility.SetWaitingCursor();
        if (!isLocalizing)
        {
          int duration = 60;//timer in secondi
          string timeout = "";
          // The timeout string is filled by the request and is only used as the error text when
          // the request fails.
          if (!viewer.HubInstance.GWSmartHome.ServerRequest.EnableLocalizeDevice(viewer.HubInstance.hubIdentifier, duration, ref timeout))
            SysGWSmartHomeUtility.ShowServerError(this, timeout);
          else
          {
            isLocalizing = true;
            buttonLocalize.Enabled = false;
            buttonLocalizeStop.Visible = true;
            // Clears the device shown by an earlier search before a new one is found.
            tvBindings.Nodes.Clear();
            this.dgwChannelBindings.DataSource = null;
            dgwChannelBindings.Columns.Clear();
            // Example: 60 seconds gives 60000 ms. LocalizeEnded calls StopLocalize, which disarms
            // this timer on its first firing.
            localizeDuration.Change(duration * 1000, duration * 1000);
            // Polls the localize log once a second. Each tick disarms the timer and re-arms it
            // while isLocalizing holds.
            localizeLog.Change(1000, 1000);
          }
        }

        // Reached on the success, failure and already-localizing paths, so the waiting cursor set
        // above is reset on each of them.
        SysGWSmartHomeUtility.SetDefaultCursor();
      }

      /// <summary>
      /// Called from the stop button, from LocalizeEnded on the duration timer's thread, and from
      /// FormClosing.
      /// </summary>
      private void StopLocalize()
      {
        // Only the duration timer is stopped here. The log timer stops by not re-arming once
        // isLocalizing is false.
        localizeDuration.Change(-1, -1);
        // Once this is false, the next log tick finishes without re-arming, so polling stops
        // within about one second.
        isLocalizing = false;
        // May be called from a timer thread, so the buttons are changed through BeginInvoke.
        this.BeginInvoke(new DelegateStopLocalize(InvokeStopLocalize));
      }

      public delegate void DelegateStopLocalize();

      /// <summary>
      /// Restores the idle layout: the stop button is hidden and a new search can be started.
      /// </summary>
      private void InvokeStopLocalize()
      {
        buttonLocalizeStop.Visible = false;
        buttonLocalize.Enabled = true;
      }

      /// <summary>
      /// Duration timer callback. The state argument is unused.
      /// </summary>
      private void LocalizeEnded(object state)
      {
        StopLocalize();
      }

      /// <summary>
      /// Log timer callback, run on a thread-pool thread. A device found in the log is checked for
      /// bindings and targets here, off the UI thread, before anything is shown.
      /// </summary>
      private void LocalizeCallback(object state)
      {
        try
        {
          // The timer is disarmed for the length of the server request so ticks cannot overlap. It
          // is re-armed at the end only while localizing. An exception before that point ends
          // polling.
          localizeLog.Change(-1, -1);

          // LogLocalizeDevice fills log through the ref parameter. A failed request or an empty
          // log skips straight to the re-arm, so polling goes on until a device appears or the
          // search ends.
          string log = "";
          if (viewer.HubInstance.GWSmartHome.ServerRequest.LogLocalizeDevice(viewer.HubInstance.hubIdentifier, ref log) && !string.IsNullOrEmpty(log))
          {
            // The log is read as a JSON array of channel ids. Any other shape throws into the
            // empty catch.
            List<string> listLog = JsonConvert.DeserializeObject<List<string>>(log);
            List<FunctionChannel> channels = new List<FunctionChannel>();
            foreach (string id in listLog)
            {
              // An id with no matching channel gives null here. Both lookups then fail inside
              // their own catch and return empty lists, so no node is added.
              var identDevice = viewer.HubInstance.GatewayHub.Channels.OfType<ZigbeeGenericChannel>().Where(f => f.Id.Equals(id)).FirstOrDefault();
              List<BindTable> bindings = GetBindedChannels(identDevice);
              List<FunctionChannel> targets = GetBindableTargets(identDevice);
              // A device is shown only if it has at least one binding or at least one bindable
              // target. A device with neither is skipped and polling goes on.
              if ((bindings != null && bindings.Count > 0) || (targets != null && targets.Count > 0))
              {
                // The list holds at most this one channel, because the loop stops after the first
                // id.
                channels.Add(identDevice);
                // This runs on a thread-pool thread, so the tree and grids are filled through
                // BeginInvoke.
                this.BeginInvoke(new AddLocalizedDeviceDelegate(ListNodes), channels, bindings, targets);
              }
              // Only the first id in the log is looked up. The loop ends here whether or not that
              // device was added.
              break;
            }
          }
          // The timer is re-armed even after a device was shown. While localizing, the tree and
          // grids are therefore rebuilt on each tick whose log names a device.
          if (isLocalizing)
            localizeLog.Change(1000, 1000);
        }
        catch
        {
        }
      }

      /// <summary>
      /// Makes one flat, unnested tree node per channel, labelled with its Description and kept in
      /// list order.
      /// </summary>
      private List<TreeNode> AddNodes(List<FunctionChannel> channels)
      {
        List<TreeNode> nodes = new List<TreeNode>();

        foreach (FunctionChannel channel in channels)
        {
          TreeNode item = new TreeNode(channel.Description);
          // GetBindableCommands, AddBindings and the remove handlers read the channel back from
          // node 0's Tag.
          item.Tag = channel;
          nodes.Add(item);
        }
        return nodes;
      }

      /// <summary>
      /// Takes the same path as the duration timer ending. Polling then stops at its next tick.
      /// </summary>
      private void buttonLocalizeStop_Click(object sender, EventArgs e)
      {
        StopLocalize();
      }


      /// <summary>
      /// Called from the log timer thread through LocalizeCallback and from the UI thread through
      /// SetBindableTargets. Callers can tell a server error (null) from no targets (an empty
      /// list).
      /// </summary>
      private List<FunctionChannel> GetBindableTargets(FunctionChannel selected_channel)
      {
        List<FunctionChannel> listTargets = new List<FunctionChannel>();

        try
        {

          //potrebbe tornare json con lista dispositivi
          string response = "";
          // Returns null after showing a server error. An empty response or an exception gives an
          // empty list.
          if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetBindableTargets(viewer.HubInstance.hubIdentifier, selected_channel.Id, ref response, true, true))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
            return null;
          }
          if (!string.IsNullOrEmpty(response))
          {
            // The response is read as a JSON array of FunctionChannel objects.
            listTargets = JsonConvert.DeserializeObject<List<FunctionChannel>>(response);
          }
        }
        catch
        {
        }

        return listTargets;
      }

      /// <summary>
      /// Only LocalizeCallback's path through ListNodes passes targets it already fetched. Every
      /// other caller passes none.
      /// </summary>
      private void SetBindableTargets(FunctionChannel selected_channel, List<FunctionChannel> bindableTargets = null)
      {
        // Null means that nothing was prefetched, so targets are requested from the server.
        if (bindableTargets == null)
          bindableTargets = GetBindableTargets(selected_channel);

        // A null or empty list leaves the target box empty and disabled.
        SetCommandTable(bindableTargets);
      }

      /// <summary>
      /// Turns the server's bindings for one source channel into grid rows. Each row keeps the
      /// server command together with its translation from the viewer.
      /// </summary>
      private List<BindTable> GetBindedChannels(FunctionChannel selected_channel)
      {
        List<BindTable> bindings = new List<BindTable>();

        try
        {
          string response = "";

          // Returns null after showing a server error. An exception leaves whatever bindings were
          // built so far.
          if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetChannelBindings(viewer.HubInstance.hubIdentifier, selected_channel.Id, ref response, true))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
            return null;
          }

          // The response is read as a JSON array of ActualBind. A JSON null gives a null list,
          // which produces an empty result.
          List<ActualBind> actualBindings = JsonConvert.DeserializeObject<List<ActualBind>>(response);
          if (actualBindings != null)
          {
            foreach (ActualBind bind in actualBindings)
            {
              string translatedCommand = viewer.GetTranslation(bind.Command);
              // The command object keeps both the server command and its translated text. The
              // remove handlers later send command.Id back to the server.
              bindings.Add(new BindTable(bind.SourceChannel, bind.TargetChannel, new GWCommandTranslated(bind.Command, translatedCommand)));
            }
          }
        }
        catch
        {
        }

        return bindings;
      }

      private void SetBindedChannels(FunctionChannel selected_channel, List<BindTable> bindings = null)
      {
        // A server error here also gives null, which leaves the channel grid unchanged.
        if (bindings == null)
          bindings = GetBindedChannels(selected_channel);
        // An empty list leaves the grid as it was. Callers that need it cleared do that before
        // calling.
        if (bindings != null && bindings.Count > 0)
        {
          SetDataGrid(bindings);
        }
      }


      /// <summary>
      /// Same conversion as GetBindedChannels, but for every binding on the hub with no channel
      /// filter. The full grid is filled from this list.
      /// </summary>
      private List<BindTable> GetAllBindedChannels()
      {
        List<BindTable> bindings = new List<BindTable>();

        try
        {
          string response = "";

          if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetAllBinds(viewer.HubInstance.hubIdentifier, ref response))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
            return null;
          }

          List<ActualBind> actualBindings = JsonConvert.DeserializeObject<List<ActualBind>>(response);
          if (actualBindings != null)
          {
            foreach (ActualBind bind in actualBindings)
            {
              string translatedCommand = viewer.GetTranslation(bind.Command);
              bindings.Add(new BindTable(bind.SourceChannel, bind.TargetChannel, new GWCommandTranslated(bind.Command, translatedCommand)));
            }
          }
        }
        catch
        {
        }
        return bindings;
      }


      /// <summary>
      /// A null or empty list leaves the full grid showing its previous rows.
      /// </summary>
      private void SetAllBindDataGrid(List<BindTable> bindings)
      {
        if (bindings != null && bindings.Count > 0)
        {
          // The old columns, including the earlier button column, are cleared before rebinding so
          // that a second delete column is not added.
          dgwFullBindings.Columns.Clear();
          dgwFullBindings.DataSource = new BindingList<BindTable>(bindings);
          // Header indexes 0 to 2 rely on the columns generated from BindTable's properties, in
          // order: source, target, command. The delete button column is appended after them as
          // column 3.
          dgwFullBindings.Columns[0].HeaderText = Resources.BindTable.source;
          dgwFullBindings.Columns[1].HeaderText = Resources.BindTable.target;
          dgwFullBindings.Columns[2].HeaderText = Resources.BindTable.command;
          SetAllBindDeleteButton();
        }
      }

      /// <summary>
      /// Each cell shows the localized delete text. dgwFullBindings_CellClick recognises clicks on
      /// this column by its DataGridViewButtonColumn type, not by its name.
      /// </summary>
      private void SetAllBindDeleteButton()
      {
        DataGridViewButtonColumn GridDelBtn = new DataGridViewButtonColumn();
        GridDelBtn.UseColumnTextForButtonValue = true;
        GridDelBtn.Text = Resources.BindTable.delete;
        GridDelBtn.Name = "deleteBind";
        GridDelBtn.HeaderText = Resources.BindTable.delete;
        this.dgwFullBindings.Columns.Add(GridDelBtn);
      }

      /// <summary>
      /// Resets the target side: the select-all box is unchecked, no target stays checked, and the
      /// list is refilled with the channels minus the targets already bound.
      /// </summary>
      private void SetCommandTable(List<FunctionChannel> channels)
      {
        // CheckedChanged is unhooked while the box is reset. Otherwise setting it to false would
        // uncheck every target and send a command request.
        this.checkBoxAllTarget.CheckedChanged -= new EventHandler(checkBoxAllTarget_CheckedChanged);
        this.checkBoxAllTarget.Checked = false;
        this.checkBoxAllTarget.CheckedChanged += new EventHandler(checkBoxAllTarget_CheckedChanged);
        // Clearing DataSource first drops the old items together with their check states.
        checkedListBoxTarget.DataSource = null;
        // Reads the channel grid's current bindings so their targets are left out of the list.
        // Callers must fill that grid before calling here, which is why SetBindedChannels runs
        // before SetBindableTargets.
        var channelsToRemove = (dgwChannelBindings.DataSource as BindingList<BindTable>)?.Select(b => b.target).ToList();

        // The box stays disabled unless there are channels, so a null or empty list leaves it
        // empty and unusable.
        checkedListBoxTarget.Enabled = false;
        checkedListBoxTarget.FormattingEnabled = false;
        if (channels != null && channels.Count > 0)
        {
          checkedListBoxTarget.Enabled = true;
          try
          {
            // Except uses FunctionChannel's default equality, so a channel is left out only when
            // it compares equal to a bound target object. An empty exclusion list keeps every
            // channel.
            checkedListBoxTarget.DataSource = channels.Except(channelsToRemove ?? Enumerable.Empty<FunctionChannel>()).ToList();
          }
          catch
          {

          }
          // Items are shown by Description and hold Id as their value.
          checkedListBoxTarget.DisplayMember = "Description";
          checkedListBoxTarget.ValueMember = "Id";
          checkedListBoxTarget.FormattingEnabled = true;
        }
      }


      /// <summary>
      /// Same column layout as SetAllBindDataGrid, but for the channel grid. Its callers pass a
      /// non-empty list.
      /// </summary>
      private void SetDataGrid(List<BindTable> bindings)
      {
        // Clearing first also removes the earlier delete column, so rebinding does not add a
        // second one.
        dgwChannelBindings.Columns.Clear();
        dgwChannelBindings.DataSource = new BindingList<BindTable>(bindings);
        dgwChannelBindings.Columns[0].HeaderText = Resources.BindTable.source;
        dgwChannelBindings.Columns[1].HeaderText = Resources.BindTable.target;
        dgwChannelBindings.Columns[2].HeaderText = Resources.BindTable.command;
        SetDeleteButton();
      }

      /// <summary>
      /// dgwBindings_CellClick recognises clicks on this column by its button column type.
      /// </summary>
      private void SetDeleteButton()
      {
        DataGridViewButtonColumn GridDelBtn = new DataGridViewButtonColumn();
        GridDelBtn.UseColumnTextForButtonValue = true;
        GridDelBtn.Text = Resources.BindTable.delete;
        GridDelBtn.Name = "deleteBind";
        GridDelBtn.HeaderText = Resources.BindTable.delete;
        this.dgwChannelBindings.Columns.Add(GridDelBtn);
      }


      /// <summary>
      /// ItemCheck fires before the box changes state, so CheckedIndices still holds the old set.
      /// The new set is rebuilt by dropping e.Index and re-adding it only when it is being checked.
      /// Example: with items 0 and 2 checked, checking item 1 sends 0, 2 and 1. Unchecking the only
      /// checked item skips the server and just empties the command list.
      /// </summary>
      private void checkedListBoxTarget_ItemCheck(object sender, ItemCheckEventArgs e)
      {
        // Unchecking the last checked item leaves no targets, so there is nothing to ask the
        // server for.
        if (e.NewValue == CheckState.Unchecked && checkedListBoxTarget.CheckedItems.Count == 1)
        {
          comboBoxCommand.DataSource = null;
          comboBoxCommand.Enabled = false;
        }
        else
        {
          //update command list when a new target is selected
          this.panelCommand.Enabled = true;
          List<object> newItems = new List<object>();
          foreach (int indexChecked in checkedListBoxTarget.CheckedIndices)
          {
            if (indexChecked != e.Index)
              newItems.Add(checkedListBoxTarget.Items[indexChecked]);
          }
          if (e.NewValue == CheckState.Checked)
            newItems.Add(checkedListBoxTarget.Items[e.Index]);

          List<string> channelList = new List<string>();
          
          // The items are the FunctionChannel objects bound by SetCommandTable.
          foreach(FunctionChannel channel in newItems)
          {
            channelList.Add(channel.Id);
          }
          this.GetBindableCommands(channelList);
        }
      }

      /// <summary>
      /// Used after a bulk check change made while ItemCheck was unhooked. CheckedItems already
      /// holds the final state, so no index juggling is needed. If every item was unchecked, the
      /// server is still called with an empty array.
      /// </summary>
      private void TriggerCheckAllItems()
      {
        List<string> channelList = new List<string>();
        foreach (FunctionChannel channel in checkedListBoxTarget.CheckedItems)
        {
          channelList.Add(channel.Id);
        }
        this.GetBindableCommands(channelList);
      }


      /// <summary>
      /// Does nothing when no device is shown in the tree, since node 0 supplies the source
      /// channel.
      /// </summary>
      private void GetBindableCommands(List<string> channelList)
      {
        if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
        {
          FunctionChannel channel = tvBindings.Nodes[0].Tag as FunctionChannel;

          // The combo is emptied and disabled first, so after a failure or an empty answer no
          // earlier command stays selectable.
          comboBoxCommand.DataSource = null;
          comboBoxCommand.Enabled = false;

          string response = "";
          // Target ids go as a JSON array, e.g. ["a","b"].
          string connectedChannels = JsonConvert.SerializeObject(channelList);
          if (!viewer.HubInstance.GWSmartHome.ServerRequest.GetBindableCommands(viewer.HubInstance.hubIdentifier, channel.Id, connectedChannels, ref response))
          {
            SysGWSmartHomeUtility.ShowServerError(this, response);
            return;
          }
          if (!string.IsNullOrEmpty(response))
          {
            // The response is read as a JSON array of command strings. An empty array leaves the
            // combo empty and disabled.
            List<string> listCommands = JsonConvert.DeserializeObject<List<string>>(response);
            if (listCommands.Count > 0)
            {
              List<GWCommandTranslated> translated_commands = listCommands.Select(c => new GWCommandTranslated(c, viewer.GetTranslation(c))).ToList();
              // Binding a non-empty list selects its first item. The SelectedIndexChanged handler
              // then enables the add button.
              comboBoxCommand.DataSource = translated_commands;
              comboBoxCommand.ValueMember = "Id";
              comboBoxCommand.DisplayMember = "Command";
              comboBoxCommand.Enabled = true;
            }
          }
        }
      }

      private void btnBindAdd_Click(object sender, EventArgs e)
      {
        AddBindings();
      }

      /// <summary>
      /// Sends the add request and returns. The rest of the work happens in serverCallback when the
      /// response arrives.
      /// </summary>
      private async void AddBindings()
      {
        if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
        {
          var selected_channel = tvBindings.Nodes[0]?.Tag as FunctionChannel;
          if (selected_channel != null)
          {
            //create callback for "add bind" response
            Utils.DelegatingCallback serverCallback = new Utils.DelegatingCallback((content, resp) =>
            {
              try
              {
                string response = "";
                bool mLogin;
                // ParseAsyncResponse extracts the response text and an mLogin flag. The flag is
                // copied to viewer.MakeLogin only on success.
                if (!SysGWSmartHomeServerCall.ParseAsyncResponse("gwsmarthome-addBind", content, ref response, out mLogin))
                {
                  SysGWSmartHomeUtility.ShowServerError(this, response);
                  viewer.ui.Post(_ =>
                  {
                    this.panel3.Enabled = true;
                    SysGWSmartHomeUtility.SetDefaultCursor();
                  }, null);
                }
                else
                {
                  viewer.MakeLogin = mLogin;
                  viewer.ui.Post(_ =>
                  {
                    // panel3 was disabled just before the request and is enabled again here. The
                    // binding grid is refilled before targets are fetched so the new targets are
                    // left out of the list.
                    this.panel3.Enabled = true;
                    SetBindedChannels(selected_channel);
                    // The add request's response text is what the viewer reloads its configuration
                    // from.
                    viewer.ReloadConfiguration(response);
                    SetBindableTargets(selected_channel);
                    SetAllBindedChannels();
                    // With the combo cleared and panelCommand disabled, a target must be checked
                    // again before the next add.
                    this.comboBoxCommand.DataSource = null;
                    this.panelCommand.Enabled = false;
                    SysGWSmartHomeUtility.SetDefaultCursor();
                  }, null);
                }
              }
              catch
              {

              }
              return Task.CompletedTask;
            }, null);
            // The request sends the hub identifier, then the shown device's id, then the checked
            // target ids as a JSON array, and then the chosen command's Id.
            string sourceChannel = viewer.HubInstance.hubIdentifier;
            string targetIdentifier = selected_channel.Id;
            List<string> channels = new List<string>();
            foreach (FunctionChannel channel in checkedListBoxTarget.CheckedItems)
            {
              channels.Add(channel.Id);
            }
            string targetChannels = JsonConvert.SerializeObject(channels);
            // btnBindAdd is enabled only while a command is selected, so this is set when the
            // click comes from that button.
            var command = comboBoxCommand.SelectedItem as GWCommandTranslated;
            SysGWSmartHomeUtility.SetWaitingCursor();
            // panel3 holds every other control in the window, so the whole window is blocked until
            // the callback enables it again, on success or on a server error.
            this.panel3.Enabled = false;
            viewer.HubInstance.GWSmartHome.ServerRequest.AddBind(sourceChannel, targetIdentifier, targetChannels, command.Id, serverCallback);
          }
        }
      }

      /// <summary>
      /// An index of -1 means no command is selected, so adding is disabled.
      /// </summary>
      private void comboBoxCommand_SelectedIndexChanged(object sender, EventArgs e)
      {
        this.btnBindAdd.Enabled = comboBoxCommand.SelectedIndex != -1 ? true : false;
      }

      private void checkBoxAllTarget_CheckedChanged(object sender, EventArgs e)
      {
        // ItemCheck is unhooked during the bulk SetItemChecked loop so that it does not send one
        // command request per item. After it is re-hooked, one request is sent for the final
        // CheckedItems.
        this.checkedListBoxTarget.ItemCheck -= new ItemCheckEventHandler(this.checkedListBoxTarget_ItemCheck);
        for (int i = 0; i < checkedListBoxTarget.Items.Count; i++)
        {
          this.checkedListBoxTarget.SetItemChecked(i, this.checkBoxAllTarget.Checked);
        }
        this.checkedListBoxTarget.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxTarget_ItemCheck);

        this.TriggerCheckAllItems();

      }

      /// <summary>
      /// Called from worker threads in the cell-click handlers. It makes the blocking request there
      /// and returns whether the caller should update the grids.
      /// </summary>
      private bool RemoveBinding(string sourceId, string targetId, string command)
      {
        string hubIdentifier = viewer.HubInstance.hubIdentifier;
        string response = "";
        // Returns true when the request succeeds and the response is non-empty. That response is
        // also used to reload the viewer's configuration.
        if (!viewer.HubInstance.GWSmartHome.ServerRequest.RemoveBind(viewer.HubInstance.hubIdentifier, sourceId, targetId, command, ref response))
        {
          SysGWSmartHomeUtility.ShowServerError(this, response);
          return false;
        }
        if (!string.IsNullOrEmpty(response))
        {
          // The viewer's configuration is refreshed from the removal response before the caller
          // changes any grid.
          viewer.ReloadConfiguration(response);
          return true;
        }
        return false;
      }

      /// <summary>
      /// Same flow as RemoveBinding, but one request removes every binding of the listed sources.
      /// </summary>
      private bool RemoveAllBind(string sourceList)
      {
        string hubIdentifier = viewer.HubInstance.hubIdentifier;
        string response = "";
        // sourceList is a JSON array of source channel ids.
        if (!viewer.HubInstance.GWSmartHome.ServerRequest.RemoveAllBind(viewer.HubInstance.hubIdentifier, sourceList, ref response))
        {
          SysGWSmartHomeUtility.ShowServerError(this, response);
          return false;
        }
        if (!string.IsNullOrEmpty(response))
        {
          viewer.ReloadConfiguration(response);
          return true;
        }
        return false;
      }

      /// <summary>
      /// isLocalizing is cleared first, so a log tick that is still running does not re-arm its
      /// timer.
      /// </summary>
      private void Bindings_FormClosing(object sender, FormClosingEventArgs e)
      {
        if (isLocalizing)
          StopLocalize();
        // Timers are disarmed before Dispose so no further callback is queued.
        if (localizeDuration != null)
        {
          this.localizeDuration.Change(-1, -1);
          this.localizeDuration.Dispose();
        }
        if (localizeLog != null)
        {
          this.localizeLog.Change(-1, -1);
          this.localizeLog.Dispose();
        }

        SysGWSmartHomeUtility.SetDefaultCursor();
      }

      /// <summary>
      /// Fills the full grid from the hub as soon as the window loads. The channel grid stays empty
      /// until a device is localized.
      /// </summary>
      private void Bindings_Load(object sender, EventArgs e)
      {
        SetAllBindedChannels();
        // Moves the form up by 20 pixels once it is loaded.
        this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y - 20);
      }
      /// <summary>
      /// A server error (null) leaves the full grid untouched.
      /// </summary>
      private void SetAllBindedChannels()
      {
        List<BindTable> bindings = GetAllBindedChannels();
        if (bindings != null)
        {
          SetAllBindDataGrid(bindings);
        }
      }

      /// <summary>
      /// Removes the clicked binding from the channel grid on a worker thread, then mirrors the
      /// removal in the full grid and refreshes the target list.
      /// </summary>
      private void dgwBindings_CellClick(object sender, DataGridViewCellEventArgs e)
      {
        // The column type and DataSource are read here on the UI thread, before the worker starts.
        // A header click has RowIndex -1 and is not treated as a button click.
        bool isButtonColumn = dgwChannelBindings.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0;
        var channelBindingsSource = isButtonColumn ? (dgwChannelBindings.DataSource as BindingList<BindTable>) : null;
        System.Threading.Tasks.Task.Run(() =>
        {
          SysGWSmartHomeUtility.SetWaitingCursor();
          if (isButtonColumn)
          {
            var bindings = channelBindingsSource;
            var bt = bindings[e.RowIndex];
            // The server call runs on the worker. Grid changes are posted back to the UI thread
            // through viewer.ui.
            if (RemoveBinding(bt.source.Id, bt.target?.Id, bt.command.Id))
            {
              viewer.ui.Post(_ =>
              {
                // Removing the item from the bound BindingList also removes its row from the grid.
                bindings.Remove(bt);
                // Once the last row is gone, the columns are cleared so the lone button column and
                // headers do not stay visible.
                if (dgwChannelBindings.Rows.Count == 0)
                  dgwChannelBindings.Columns.Clear();
                var boundBindings = (dgwFullBindings.DataSource as BindingList<BindTable>);
                // Keeps the full list in step by removing the row with the same source, target and command.
                if (boundBindings != null && boundBindings.Any(bind => bind.source.Id == bt.source.Id))
                {
                  if (boundBindings.Any(bind => bind.source.Id == bt.source.Id))
                  {
                    var bind = boundBindings.FirstOrDefault(b => b.source.Id == bt.source.Id && b.target?.Id == bt.target?.Id && b.command.Id == bt.command.Id);
                    boundBindings.Remove(bind);
                    if (dgwFullBindings.Rows.Count == 0)
                      dgwFullBindings.Columns.Clear();
                  }

                }
                // Targets are fetched again so a target freed by the removal can be picked again.
                if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
                {
                  FunctionChannel channel = tvBindings.Nodes[0].Tag as FunctionChannel;
                  //updating command list
                  SetBindableTargets(channel);
                }
                // The cursor is reset here after a successful removal, and again by the trailing
                // post below.
                SysGWSmartHomeUtility.SetDefaultCursor();
              }, null);
            }
          }
          // Runs for every click, including clicks outside the button column, so the waiting
          // cursor set above is always reset.
          viewer.ui.Post(_ =>
          {
            SysGWSmartHomeUtility.SetDefaultCursor();
          }, null);
        });
      }

      /// <summary>
      /// Mirrors dgwBindings_CellClick with the two grids swapped. The binding is removed from the
      /// full grid first, then from the channel grid if it is shown there.
      /// </summary>
      private void dgwFullBindings_CellClick(object sender, DataGridViewCellEventArgs e)
      {
        // A header click has RowIndex -1 and is not treated as a delete.
        bool isButtonColumnFull = dgwFullBindings.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0;
        var fullBindingsSource = isButtonColumnFull ? (dgwFullBindings.DataSource as BindingList<BindTable>) : null;
        System.Threading.Tasks.Task.Run(() =>
        {
          SysGWSmartHomeUtility.SetWaitingCursor();
          if (isButtonColumnFull)
          {
            var bindings = fullBindingsSource;
            // Row index and list were captured on the UI thread. The row removed from the channel
            // grid is the one with the same source, target and command.
            var bt = bindings[e.RowIndex];
            if (RemoveBinding(bt.source.Id, bt.target?.Id, bt.command.Id))
            {
              viewer.ui.Post(_ =>
              {
                bindings.Remove(bt);
                if (dgwFullBindings.Rows.Count == 0)
                  dgwFullBindings.Columns.Clear();
                var boundBindings = (dgwChannelBindings.DataSource as BindingList<BindTable>);
                if (boundBindings != null)
                {
                  if (boundBindings.Any(bind => bind.source.Id == bt.source.Id))
                  {
                    var bind = boundBindings.FirstOrDefault(b => b.source.Id == bt.source.Id && b.target?.Id == bt.target?.Id && b.command.Id == bt.command.Id);
                    boundBindings.Remove(bind);
                    if (dgwChannelBindings.Rows.Count == 0)
                      dgwChannelBindings.Columns.Clear();
                  }
                }
                // Targets are fetched again for the shown device, so a freed target can be picked
                // again.
                if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
                {
                  FunctionChannel channel = tvBindings.Nodes[0].Tag as FunctionChannel;
                  //updating command list
                  SetBindableTargets(channel);
                }
              }, null);
            }
          }
          viewer.ui.Post(_ =>
          {
            SysGWSmartHomeUtility.SetDefaultCursor();
          }, null);
        });
      }

      /// <summary>
      /// One id per row, duplicates kept: two bindings from the same source give that id twice. An
      /// unbound grid gives an empty list.
      /// </summary>
      private List<string> GetAllBindings(Object source)
      {
        // Example: rows with sources A, A and B give A, A, B.
        List<string> sourceIds = new List<string>();
        var bindings = (((DataGridView)source).DataSource as BindingList<BindTable>);
        if (bindings != null && bindings.Count > 0)
        {
          foreach (BindTable bind in bindings)
          {
            sourceIds.Add(bind.source.Id);
          }
        }
        return sourceIds;
      }

      private void buttonRemoveAllBindingsSelected_Click(object sender, EventArgs e)
      {
        // No is the default button, so pressing Enter keeps the bindings.
        if (MessageBox.Show(this, Resources.SysGWSmartHomeCustomLanguages.deleteBinding, Resources.SysGWSmartHomeCustomLanguages.deleteBindingCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          System.Threading.Tasks.Task.Run(() =>
          {
            SysGWSmartHomeUtility.SetWaitingCursor();
            // Sources come from the channel grid, so every binding of those sources is removed.
            // Duplicate ids are sent as they are.
            List<string> sourceList = GetAllBindings(dgwChannelBindings);
            if (sourceList.Count > 0)
            {
              string inputWord = JsonConvert.SerializeObject(sourceList);
              if (RemoveAllBind(inputWord))
              {
                viewer.ui.Post(_ =>
                {
                  // The channel grid is emptied completely, because every source it showed was
                  // sent.
                  dgwChannelBindings.DataSource = null;
                  dgwChannelBindings.Columns.Clear();
                  var boundBindings = (dgwFullBindings.DataSource as BindingList<BindTable>);
                  // Every row in the full list whose source was sent is removed, not just the
                  // first one.
                  if (boundBindings != null && boundBindings.Any(bind => sourceList.Contains(bind.source.Id)))
                  {
                    if (boundBindings.Any(bind => sourceList.Contains(bind.source.Id)))
                    {
                      List<BindTable> bindsToDelete = boundBindings.Where(bind => sourceList.Contains(bind.source.Id)).ToList();
                      foreach (BindTable bd in bindsToDelete)
                        boundBindings.Remove(bd);
                      if (dgwFullBindings.Rows.Count == 0)
                        dgwFullBindings.Columns.Clear();
                    }
                  }
                  if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
                  {
                    FunctionChannel channel = tvBindings.Nodes[0].Tag as FunctionChannel;
                    SetBindableTargets(channel);
                  }
                  SysGWSmartHomeUtility.SetDefaultCursor();
                }, null);
              }
            }
          });
        }
      }

      /// <summary>
      /// Same flow as the channel-grid button, but it sends every source in the full grid.
      /// </summary>
      private void buttonRemoveAllBindingsFull_Click(object sender, EventArgs e)
      {
        if (MessageBox.Show(this, Resources.SysGWSmartHomeCustomLanguages.deleteBinding, Resources.SysGWSmartHomeCustomLanguages.deleteBindingCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          System.Threading.Tasks.Task.Run(() =>
          {
            SysGWSmartHomeUtility.SetWaitingCursor();
            List<string> sourceList = GetAllBindings(dgwFullBindings);
            if (sourceList.Count > 0)
            {
              string inputWord = JsonConvert.SerializeObject(sourceList);
              if (RemoveAllBind(inputWord))
              {
                viewer.ui.Post(_ =>
                {
                  // Every source in the full list was sent, so both grids are emptied.
                  dgwFullBindings.DataSource = null;
                  dgwFullBindings.Columns.Clear();
                  dgwChannelBindings.DataSource = null;
                  dgwChannelBindings.Columns.Clear();
                  if (tvBindings.Nodes.Count > 0 && tvBindings.Nodes[0].Tag != null)
                  {
                    FunctionChannel channel = tvBindings.Nodes[0].Tag as FunctionChannel;
                    SetBindableTargets(channel);
                  }

                  SysGWSmartHomeUtility.SetDefaultCursor();
                }, null);
              }
            }
          });
        }
      }

      /// <summary>
      /// The timers are not released here. FormClosing disarms and disposes them.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      /// <summary>
      /// Builds and lays out the controls from the form's resources. It wires the handlers used
      /// above: CellClick on both grids, ItemCheck on the target list, the buttons, the combo, the
      /// select-all box, and the form's Load and FormClosing.
      /// </summary>
      private void InitializeComponent()
      {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bindings));
        this.buttonLocalizeStop = new System.Windows.Forms.Button();
        this.buttonLocalize = new System.Windows.Forms.Button();
        this.dgwChannelBindings = new System.Windows.Forms.DataGridView();
        this.lblBindings = new System.Windows.Forms.Label();
        this.plBindingSet = new System.Windows.Forms.Panel();
        this.checkedListBoxTarget = new System.Windows.Forms.CheckedListBox();
        this.panelTargetTitle = new System.Windows.Forms.Panel();
        this.labelTarget = new System.Windows.Forms.Label();
        this.checkBoxAllTarget = new System.Windows.Forms.CheckBox();
        this.panelCommand = new System.Windows.Forms.Panel();
        this.lblCommand = new System.Windows.Forms.Label();
        this.comboBoxCommand = new System.Windows.Forms.ComboBox();
        this.btnBindAdd = new System.Windows.Forms.Button();
        this.lblAddNewBinding = new System.Windows.Forms.Label();
        this.panelBinding = new System.Windows.Forms.Panel();
        this.panelBindingTitle = new System.Windows.Forms.Panel();
        this.buttonRemoveAllBindingsSelected = new System.Windows.Forms.Button();
        this.panelNewBinding = new System.Windows.Forms.Panel();
        this.tvBindings = new System.Windows.Forms.TreeView();
        this.panelNewBindingTitle = new System.Windows.Forms.Panel();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.panel2 = new System.Windows.Forms.Panel();
        this.panel3 = new System.Windows.Forms.Panel();
        this.panel4 = new System.Windows.Forms.Panel();
        this.dgwFullBindings = new System.Windows.Forms.DataGridView();
        this.panel5 = new System.Windows.Forms.Panel();
        this.buttonRemoveAllBindingsFull = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dgwChannelBindings)).BeginInit();
        this.plBindingSet.SuspendLayout();
        this.panelTargetTitle.SuspendLayout();
        this.panelCommand.SuspendLayout();
        this.panelBinding.SuspendLayout();
        this.panelBindingTitle.SuspendLayout();
        this.panelNewBinding.SuspendLayout();
        this.panelNewBindingTitle.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.panel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgwFullBindings)).BeginInit();
        this.panel5.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonLocalizeStop
        // 
        resources.ApplyResources(this.buttonLocalizeStop, "buttonLocalizeStop");
        this.buttonLocalizeStop.Name = "buttonLocalizeStop";
        this.buttonLocalizeStop.UseVisualStyleBackColor = true;
        this.buttonLocalizeStop.Click += new System.EventHandler(this.buttonLocalizeStop_Click);
        // 
        // buttonLocalize
        // 
        resources.ApplyResources(this.buttonLocalize, "buttonLocalize");
        this.buttonLocalize.Name = "buttonLocalize";
        this.buttonLocalize.UseVisualStyleBackColor = true;
        this.buttonLocalize.Click += new System.EventHandler(this.buttonLocalize_Click);
        // 
        // dgwChannelBindings
        // 
        resources.ApplyResources(this.dgwChannelBindings, "dgwChannelBindings");
        this.dgwChannelBindings.AllowUserToAddRows = false;
        this.dgwChannelBindings.AllowUserToDeleteRows = false;
        this.dgwChannelBindings.AllowUserToResizeColumns = false;
        this.dgwChannelBindings.AllowUserToResizeRows = false;
        this.dgwChannelBindings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dgwChannelBindings.BackgroundColor = System.Drawing.Color.White;
        this.dgwChannelBindings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgwChannelBindings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        this.dgwChannelBindings.Name = "dgwChannelBindings";
        this.dgwChannelBindings.RowHeadersVisible = false;
        this.dgwChannelBindings.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgwChannelBindings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.dgwChannelBindings.ShowCellErrors = false;
        this.dgwChannelBindings.ShowEditingIcon = false;
        this.dgwChannelBindings.ShowRowErrors = false;
        this.dgwChannelBindings.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwBindings_CellClick);
        // 
        // lblBindings
        // 
        resources.ApplyResources(this.lblBindings, "lblBindings");
        this.lblBindings.Name = "lblBindings";
        // 
        // plBindingSet
        // 
        resources.ApplyResources(this.plBindingSet, "plBindingSet");
        this.plBindingSet.Controls.Add(this.checkedListBoxTarget);
        this.plBindingSet.Controls.Add(this.panelTargetTitle);
        this.plBindingSet.Controls.Add(this.panelCommand);
        this.plBindingSet.Name = "plBindingSet";
        // 
        // checkedListBoxTarget
        // 
        resources.ApplyResources(this.checkedListBoxTarget, "checkedListBoxTarget");
        this.checkedListBoxTarget.CheckOnClick = true;
        this.checkedListBoxTarget.Name = "checkedListBoxTarget";
        this.checkedListBoxTarget.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTarget_ItemCheck);
        // 
        // panelTargetTitle
        // 
        resources.ApplyResources(this.panelTargetTitle, "panelTargetTitle");
        this.panelTargetTitle.BackColor = System.Drawing.SystemColors.Control;
        this.panelTargetTitle.Controls.Add(this.labelTarget);
        this.panelTargetTitle.Controls.Add(this.checkBoxAllTarget);
        this.panelTargetTitle.Name = "panelTargetTitle";
        // 
        // labelTarget
        // 
        resources.ApplyResources(this.labelTarget, "labelTarget");
        this.labelTarget.Name = "labelTarget";
        // 
        // checkBoxAllTarget
        // 
        resources.ApplyResources(this.checkBoxAllTarget, "checkBoxAllTarget");
        this.checkBoxAllTarget.Name = "checkBoxAllTarget";
        this.checkBoxAllTarget.UseVisualStyleBackColor = true;
        this.checkBoxAllTarget.CheckedChanged += new System.EventHandler(this.checkBoxAllTarget_CheckedChanged);
        // 
        // panelCommand
        // 
        resources.ApplyResources(this.panelCommand, "panelCommand");
        this.panelCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelCommand.Controls.Add(this.lblCommand);
        this.panelCommand.Controls.Add(this.comboBoxCommand);
        this.panelCommand.Controls.Add(this.btnBindAdd);
        this.panelCommand.Name = "panelCommand";
        // 
        // lblCommand
        // 
        resources.ApplyResources(this.lblCommand, "lblCommand");
        this.lblCommand.Name = "lblCommand";
        // 
        // comboBoxCommand
        // 
        resources.ApplyResources(this.comboBoxCommand, "comboBoxCommand");
        this.comboBoxCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxCommand.FormattingEnabled = true;
        this.comboBoxCommand.Name = "comboBoxCommand";
        this.comboBoxCommand.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommand_SelectedIndexChanged);
        // 
        // btnBindAdd
        // 
        resources.ApplyResources(this.btnBindAdd, "btnBindAdd");
        this.btnBindAdd.Name = "btnBindAdd";
        this.btnBindAdd.UseVisualStyleBackColor = true;
        this.btnBindAdd.Click += new System.EventHandler(this.btnBindAdd_Click);
        // 
        // lblAddNewBinding
        // 
        resources.ApplyResources(this.lblAddNewBinding, "lblAddNewBinding");
        this.lblAddNewBinding.Name = "lblAddNewBinding";
        // 
        // panelBinding
        // 
        resources.ApplyResources(this.panelBinding, "panelBinding");
        this.panelBinding.Controls.Add(this.dgwChannelBindings);
        this.panelBinding.Controls.Add(this.panelBindingTitle);
        this.panelBinding.Name = "panelBinding";
        // 
        // panelBindingTitle
        // 
        resources.ApplyResources(this.panelBindingTitle, "panelBindingTitle");
        this.panelBindingTitle.Controls.Add(this.buttonRemoveAllBindingsSelected);
        this.panelBindingTitle.Controls.Add(this.lblBindings);
        this.panelBindingTitle.Name = "panelBindingTitle";
        // 
        // buttonRemoveAllBindingsSelected
        // 
        resources.ApplyResources(this.buttonRemoveAllBindingsSelected, "buttonRemoveAllBindingsSelected");
        this.buttonRemoveAllBindingsSelected.Name = "buttonRemoveAllBindingsSelected";
        this.buttonRemoveAllBindingsSelected.UseVisualStyleBackColor = true;
        this.buttonRemoveAllBindingsSelected.Click += new System.EventHandler(this.buttonRemoveAllBindingsSelected_Click);
        // 
        // panelNewBinding
        // 
        resources.ApplyResources(this.panelNewBinding, "panelNewBinding");
        this.panelNewBinding.Controls.Add(this.tvBindings);
        this.panelNewBinding.Controls.Add(this.panelNewBindingTitle);
        this.panelNewBinding.Name = "panelNewBinding";
        // 
        // tvBindings
        // 
        resources.ApplyResources(this.tvBindings, "tvBindings");
        this.tvBindings.Name = "tvBindings";
        this.tvBindings.ShowLines = false;
        this.tvBindings.ShowPlusMinus = false;
        this.tvBindings.ShowRootLines = false;
        // 
        // panelNewBindingTitle
        // 
        resources.ApplyResources(this.panelNewBindingTitle, "panelNewBindingTitle");
        this.panelNewBindingTitle.Controls.Add(this.flowLayoutPanel1);
        this.panelNewBindingTitle.Controls.Add(this.lblAddNewBinding);
        this.panelNewBindingTitle.Name = "panelNewBindingTitle";
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Controls.Add(this.buttonLocalize);
        this.flowLayoutPanel1.Controls.Add(this.buttonLocalizeStop);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        // 
        // panel1
        // 
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Controls.Add(this.plBindingSet);
        this.panel1.Controls.Add(this.panelNewBinding);
        this.panel1.Name = "panel1";
        // 
        // panel2
        // 
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Controls.Add(this.panel1);
        this.panel2.Controls.Add(this.panelBinding);
        this.panel2.Name = "panel2";
        // 
        // panel3
        // 
        resources.ApplyResources(this.panel3, "panel3");
        this.panel3.Controls.Add(this.panel4);
        this.panel3.Controls.Add(this.panel2);
        this.panel3.Name = "panel3";
        // 
        // panel4
        // 
        resources.ApplyResources(this.panel4, "panel4");
        this.panel4.Controls.Add(this.dgwFullBindings);
        this.panel4.Controls.Add(this.panel5);
        this.panel4.Name = "panel4";
        // 
        // dgwFullBindings
        // 
        resources.ApplyResources(this.dgwFullBindings, "dgwFullBindings");
        this.dgwFullBindings.AllowUserToAddRows = false;
        this.dgwFullBindings.AllowUserToDeleteRows = false;
        this.dgwFullBindings.AllowUserToResizeColumns = false;
        this.dgwFullBindings.AllowUserToResizeRows = false;
        this.dgwFullBindings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dgwFullBindings.BackgroundColor = System.Drawing.Color.White;
        this.dgwFullBindings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgwFullBindings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        this.dgwFullBindings.Name = "dgwFullBindings";
        this.dgwFullBindings.RowHeadersVisible = false;
        this.dgwFullBindings.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgwFullBindings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.dgwFullBindings.ShowCellErrors = false;
        this.dgwFullBindings.ShowEditingIcon = false;
        this.dgwFullBindings.ShowRowErrors = false;
        this.dgwFullBindings.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwFullBindings_CellClick);
        // 
        // panel5
        // 
        resources.ApplyResources(this.panel5, "panel5");
        this.panel5.Controls.Add(this.buttonRemoveAllBindingsFull);
        this.panel5.Controls.Add(this.label1);
        this.panel5.Name = "panel5";
        // 
        // buttonRemoveAllBindingsFull
        // 
        resources.ApplyResources(this.buttonRemoveAllBindingsFull, "buttonRemoveAllBindingsFull");
        this.buttonRemoveAllBindingsFull.Name = "buttonRemoveAllBindingsFull";
        this.buttonRemoveAllBindingsFull.UseVisualStyleBackColor = true;
        this.buttonRemoveAllBindingsFull.Click += new System.EventHandler(this.buttonRemoveAllBindingsFull_Click);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // Bindings
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.panel3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Bindings";
        this.ShowIcon = false;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Bindings_FormClosing);
        this.Load += new System.EventHandler(this.Bindings_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dgwChannelBindings)).EndInit();
        this.plBindingSet.ResumeLayout(false);
        this.panelTargetTitle.ResumeLayout(false);
        this.panelTargetTitle.PerformLayout();
        this.panelCommand.ResumeLayout(false);
        this.panelCommand.PerformLayout();
        this.panelBinding.ResumeLayout(false);
        this.panelBindingTitle.ResumeLayout(false);
        this.panelBindingTitle.PerformLayout();
        this.panelNewBinding.ResumeLayout(false);
        this.panelNewBindingTitle.ResumeLayout(false);
        this.panelNewBindingTitle.PerformLayout();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgwFullBindings)).EndInit();
        this.panel5.ResumeLayout(false);
        this.panel5.PerformLayout();
        this.ResumeLayout(false);
      }
    }

  }
