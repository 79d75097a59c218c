/*
 * Lets the user find Hue bridges over SSDP, browse each bridge's lights and groups in a tree, edit
 * the selected item in a property grid, register with a bridge and hand an authorized bridge back
 * to the caller. A scan empties the bridge dictionary, and the control point's device callback
 * then fills it by MAC address and rebuilds the tree through Invoke; that callback may run off the
 * UI thread. The search-finished callback puts the previous bridge back, reselects it and
 * re-enables scanning. Node Tags carry the model objects, so selection, context menus and saving
 * all start from hueTreeView.SelectedNode.
 */
using sysComponents.Hue.Resources;
using static sysComponents.Support.SSDP;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sysComponents.Hue
{
	public partial class HueForm : Form
	{
		private delegate void EventNoArgsDelegate();

		/// <summary>
		/// Static, so one search is shared by all instances; StartScan and FormClosing end it
		/// before it is replaced or the form goes away.
		/// </summary>
		public static UPnPSmartControlPoint ControlPoint;
		/// <summary>
		/// Found bridges keyed by MAC address; a bridge reported twice replaces its earlier entry.
		/// Writes from the discovery callback take a lock on it.
		/// </summary>
		private Dictionary<string, HueBridge> hueBridgeDevices;
		/// <summary>
		/// Result for the caller, set just before the form closes with DialogResult.OK.
		/// </summary>
		public HueBridge selected_bridge;
		/// <summary>
		/// Bridge set by the caller through setPreviousBridge; its username is copied to found
		/// devices and its node is reselected after a rebuild.
		/// </summary>
		private HueBridge previousBridge;
		public bool empty_selected=false;

		public HueForm()
		{
			InitializeComponent();
		}

		public void setPreviousBridge(HueBridge prev)
		{
			this.previousBridge = prev;
		}

		/// <summary>
		/// Clears the list and tree, then ends any running search before a new one starts, so the
		/// old search is replaced rather than left running alongside it.
		/// </summary>
		public virtual void StartScan()
		{
			if (hueBridgeDevices == null)
				hueBridgeDevices = new Dictionary<string, HueBridge>();
			else
			{
				hueBridgeDevices.Clear();
			}
			clearTreeView();
			if (ControlPoint != null)
			{
				ControlPoint.EndSearch();
			}
			ControlPoint = new UPnPSmartControlPoint(new UPnPSmartControlPoint.DeviceHandler(OnDeviceAdded), "ssdp:all", OnSearchFinished);
		}

		private void OnDeviceAdded(UPnPSmartControlPoint cp, HueBridge device)
		{
			Console.WriteLine("Found device " + device, 5);
			if (previousBridge != null)
			{
				// Each found device gets the previous bridge's username whatever its MAC, before
				// ReadImportantInfo runs with it.
				device.username = previousBridge.username;
			}
			device.ReadImportantInfo();
			lock (hueBridgeDevices)
			{
				hueBridgeDevices[device.MACaddress] = device;
			}
			// Rebuilds the whole tree after every device; updateTreeview moves itself onto the UI
			// thread.
			updateTreeview();
		}

		private void OnSearchFinished()
		{
			// onDeviceAdded may be executed in reader thread and DeviceContainer.Add indirectly call
			// winform invoke which locks message loop in reader thread. migth be here too
			if (scanButton.InvokeRequired)
			{
				scanButton.Invoke(new EventNoArgsDelegate(OnSearchFinished));
				return;
			}
			// Keeps the previous bridge listed even when the search did not find it, so it can
			// still be picked.
			if (previousBridge != null && previousBridge.MACaddress != null && !hueBridgeDevices.ContainsKey(previousBridge.MACaddress))
				hueBridgeDevices[previousBridge.MACaddress] = previousBridge;
			updateTreeview();
			selectPreviousItem();
			// Only scanning is re-enabled here; add and register wait for a selection to reach
			// hueTreeView_AfterSelect.
			scanButton.Enabled = true;
			scanButton.Text = "Search";
		}

		private void selectPreviousItem()
		{
			if (hueTreeView.InvokeRequired)
			{
				hueTreeView.Invoke(new EventNoArgsDelegate(selectPreviousItem));
				return;
			}
			// Bridge nodes are the children of the single root node; if several share the previous
			// MAC, the last one stays selected.
			if (hueTreeView.Nodes.Count > 0)
				if (hueTreeView.Nodes[0].Nodes.Count > 0)
					foreach (TreeNode node in hueTreeView.Nodes[0].Nodes)
					{
						HueBridge br = (HueBridge)node.Tag;
						if ((previousBridge != null) && (previousBridge.MACaddress == br.MACaddress))
							hueTreeView.SelectedNode = node;
					}
		}

		private void clearTreeView()
		{
			if (hueTreeView.InvokeRequired)
			{
				hueTreeView.Invoke(new EventNoArgsDelegate(clearTreeView));
				return;
			}
			hueTreeView.BeginUpdate();
			hueTreeView.Nodes.Clear();
			hueTreeView.EndUpdate();
		}

		private void updateTreeview()
		{
            // onDeviceAdded may be executed in reader thread and DeviceContainer.Add indirectly call
            // winform invoke which locks message loop in reader thread. migth be here too
            if (hueTreeView.InvokeRequired)
			{
				hueTreeView.Invoke(new EventNoArgsDelegate(updateTreeview));
				return;
			}
			// Rebuilds from scratch: a root, then for each bridge a lights node and a groups node,
			// with each light holding a child for its State and each group a child for its Action.
			// Any exception ends the loop, but the nodes built so far are still added below.
			hueTreeView.BeginUpdate();
			hueTreeView.Nodes.Clear();
			TreeNode prevNode = null;
			TreeNode mainnode1 = new TreeNode(sysComponents.Hue.Resources.HueStrings.HF_main_node);
			try
			{
                foreach (var device in hueBridgeDevices.Values)
                {
                    TreeNode tv = new TreeNode(device.ToString());
                    tv.Tag = device;
                    tv.ContextMenuStrip = contextMenuStrip1;
                    mainnode1.Nodes.Add(tv);
                    if ((previousBridge != null) && (previousBridge.MACaddress == device.MACaddress))
                        prevNode = tv;
                    //add bridge lights and groups
                    TreeNode lightNode = new TreeNode(HueStrings.HF_lights);
                    TreeNode groupNode = new TreeNode(HueStrings.HF_groups);
                    tv.Nodes.Add(lightNode);
                    tv.Nodes.Add(groupNode);
                    if (device.lights.Count > 0)
                        foreach (var light in device.lights.Values)
                        {
                            TreeNode lightSonNode = new TreeNode(light.ToString());
                            lightSonNode.ContextMenuStrip = contextMenuStripLight;
                            lightSonNode.Tag = light;
                            lightNode.Nodes.Add(lightSonNode);

                            TreeNode stateNode = new TreeNode(light.State.ToString());
                            stateNode.Tag = light.State;
                            // Lets the light's state ask this form to refresh the grid, from any
                            // thread, through PropertyGridRefresh.
                            light.State.RefreshPropertyGrid = PropertyGridRefresh;
                            lightSonNode.Nodes.Add(stateNode);
                        }
                    if (device.groups.Count > 0)
                        foreach (var group in device.groups.Values)
                        {
                            TreeNode groupSonNode = new TreeNode(group.ToString());
                            groupSonNode.ContextMenuStrip = contextMenuStripGroup;
                            groupSonNode.Tag = group;
                            groupNode.Nodes.Add(groupSonNode);
                            TreeNode actionNode = new TreeNode(group.Action.ToString());
                            actionNode.Tag = group.Action;
                            groupSonNode.Nodes.Add(actionNode);
                        }
                    lightNode.Collapse(false);
                    groupNode.Collapse(false);
                }
            }
			catch (Exception)
			{

			}

            hueTreeView.Nodes.Add(mainnode1);
			hueTreeView.EndUpdate();
			// prevNode is null when the previous bridge is not in the list.
			hueTreeView.SelectedNode = prevNode;
			hueTreeView.Select();
            mainnode1.Expand();
		}

		private void scanButton_Click(object sender, EventArgs e)
		{
			// Turns off everything that acts on a bridge and clears the grid while the list is
			// rebuilt; OnSearchFinished turns scanning back on.
			addButton.Enabled = false;
			scanButton.Enabled = false;
			register_btn.Enabled = false;
			propertyGrid1.SelectedObject = null;
			savePropBtn.Enabled = false;
			scanButton.Text = HueStrings.HF_searching;
			StartScan();
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// No serverAuthorized check here: only AfterSelect, DoubleClick and register_btn_Click
			// enable this button, and only for an authorized bridge.
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueBridge))
					{
						this.selected_bridge = (HueBridge)tn.Tag;
						this.DialogResult = DialogResult.OK;
						Close();
					}
		}

		/// <summary>
		/// Bridge nodes: authorized enables add only; unauthorized enables register only when
		/// connected, so connected=false leaves both off. Other tagged nodes only allow saving;
		/// untagged nodes (root and the lights and groups headers) clear the grid.
		/// </summary>
		private void hueTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (hueTreeView.SelectedNode != null)
				if (hueTreeView.SelectedNode.Tag != null)
				{
					propertyGrid1.SelectedObject = hueTreeView.SelectedNode.Tag;
					savePropBtn.Enabled = true;
					if (hueTreeView.SelectedNode.Tag.GetType() == typeof(HueBridge))
					{
						HueBridge br = (HueBridge)hueTreeView.SelectedNode.Tag;
						if (br.serverAuthorized)
						{
							addButton.Enabled = true;
							register_btn.Enabled = false;
						}
						else
						{
							addButton.Enabled = false;
							register_btn.Enabled = br.connected;
						}
					}
					else
					{
						addButton.Enabled = false;
						register_btn.Enabled = false;
					}
				}
				else
				{
					propertyGrid1.SelectedObject = null;
					savePropBtn.Enabled = false;
					addButton.Enabled = false;
					register_btn.Enabled = false;
				}
			else
			{
				propertyGrid1.SelectedObject = null;
				savePropBtn.Enabled = false;
				addButton.Enabled = false;
				register_btn.Enabled = false;
			}
		}

		private void HueForm_Load(object sender, EventArgs e)
		{
			// A scan starts as soon as the form loads.
			scanButton_Click(null, null);
		}

		private void hueTreeView_DoubleClick(object sender, EventArgs e)
		{
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueBridge))
					{
						HueBridge br = (HueBridge)tn.Tag;
						if (br.serverAuthorized)
						{
							this.selected_bridge = br;
							addButton.Enabled = true;
							register_btn.Enabled = false;
							this.DialogResult = DialogResult.OK;
							Close();
						}
						else
						{
							// Unlike AfterSelect, an unauthorized bridge enables register here
							// without checking connected.
							addButton.Enabled = false;
							register_btn.Enabled = true;
						}
					}
		}

		private void register_btn_Click(object sender, EventArgs e)
		{
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueBridge))
					{
						HueBridge br = (HueBridge)tn.Tag;
						if (!br.serverAuthorized)
						{
							// Runs the registration dialog modally from now; once it closes the
							// node text is refreshed, and on success the bridge info is re-read
							// and the tree rebuilt.
							HueRegForm hr = new HueRegForm();
							hr.bridge = br;
							hr.start_search_time = DateTime.Now;
							hr.ShowDialog(this);
							tn.Text = br.ToString();
							if (br.serverAuthorized)
							{
								addButton.Enabled = true;
								register_btn.Enabled = false;
								br.ReadImportantInfo();
								this.updateTreeview();
								// The rebuild selects previousBridge's node, so this loop selects
								// the just-registered bridge again by MAC.
								foreach (TreeNode tnd in hueTreeView.Nodes[0].Nodes)
									if (((HueBridge)tnd.Tag).MACaddress == br.MACaddress)
										hueTreeView.SelectedNode = tnd;
							}
							else
							{
								addButton.Enabled = false;
								register_btn.Enabled = true;
							}
						}
					}
		}

		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			savePropBtn.Enabled = true;
		}

		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueBridge))
					{
						HueBridge br = (HueBridge)tn.Tag;
						// Cases match the item Name strings set in InitializeComponent, so
						// renaming an item there makes its click do nothing. Only reading
						// properties and creating a group change the bridge's lists, so only they
						// rebuild the tree.
						switch (e.ClickedItem.Name)
						{
							case "readBridgeProperties":
								br.ReadImportantInfo();
								updateTreeview();
								break;
							case "createNewGroup":
								br.CreateGroup();
								updateTreeview();
								break;
							case "colorLoopAllLights":
							    br.ColorLoopAllLightsOnOff();
								break;
							case "turnOnAllLights":
							    br.TurnAllLightsOnOff();
								break;
							case "turnOffAllLights":
							    br.TurnAllLightsOnOff(false);
								break;
						}
					}
		}

		private void savePropBtn_Click(object sender, EventArgs e)
		{
			// Sends the edited object by its exact type: a HueLightState goes through its light,
			// or through its group when it has no light; lights send their name and groups their
			// name and lights. UpdateTree then refreshes texts without a rebuild, so selection and
			// expansion stay.
			if (propertyGrid1.SelectedObject != null)
			{
				if (propertyGrid1.SelectedObject.GetType() == typeof(HueLightState))
				{
					HueLightState obj = (HueLightState)propertyGrid1.SelectedObject;
					if (obj.light != null)
						obj.light.SendState();
					else if (obj.group != null)
						obj.group.SendState();
				}
				else if (propertyGrid1.SelectedObject.GetType() == typeof(HueLight))
				{
					((HueLight)propertyGrid1.SelectedObject).SetName();
				}
				else if (propertyGrid1.SelectedObject.GetType() == typeof(HueGroup))
				{
					((HueGroup)propertyGrid1.SelectedObject).SetNameAndLights();
				}
				UpdateTree();
			}
		}

		private void UpdateNodeRec(TreeNode nd)
		{
			// Sets each descendant's text from its Tag at any depth; nd itself and untagged header
			// nodes keep their text.
			foreach (TreeNode subnd in nd.Nodes)
			{
				if (subnd.Tag != null)
					subnd.Text = subnd.Tag.ToString();
				UpdateNodeRec(subnd);
			}
		}

		private void UpdateTree()
		{
			if (hueTreeView.Nodes.Count > 0)
			{
				UpdateNodeRec(hueTreeView.Nodes[0]);
			}
		}

		public void PropertyGridRefresh()
		{
			if (propertyGrid1.InvokeRequired)
			{
				// BeginInvoke queues the refresh without waiting, so a caller on another thread is
				// not held up by the UI thread.
				propertyGrid1.BeginInvoke(new d_refresh(invokePropertyGridRefresh));
				return;
			}
			invokePropertyGridRefresh();
		}

		public void invokePropertyGridRefresh()
		{
			// Assigning the same object again makes the grid re-read its property values.
			propertyGrid1.SelectedObject = propertyGrid1.SelectedObject;
			propertyGrid1.Invalidate();
		}

		private void hueTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Right-click selects the node, so the context menu handlers, which read SelectedNode,
			// act on the node under the mouse.
			if (e.Button == MouseButtons.Right)
			{
				hueTreeView.SelectedNode = e.Node;
			}
		}

		private void contextMenuStripLight_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueLight))
					{
						HueLight br = (HueLight)tn.Tag;
						switch (e.ClickedItem.Name)
						{
							case "turnOnLight":
								br.TurnLightOn();
								// Refreshes the text of the light's state child node.
								UpdateNodeRec(hueTreeView.SelectedNode);
								break;
							case "turnOffLight":
								br.TurnLightOn(false);
								UpdateNodeRec(hueTreeView.SelectedNode);
								break;
							case "sendAlertToLight":
								br.FlashLight();
								break;
						}
					}
		}

		private void contextMenuStripGroup_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			TreeNode tn = hueTreeView.SelectedNode;
			if (tn != null)
				if (tn.Tag != null)
					if (tn.Tag.GetType() == typeof(HueGroup))
					{
						HueGroup br = (HueGroup)tn.Tag;
						switch (e.ClickedItem.Name)
						{
							case "turnOnGroup":
								br.TurnGroupOn();
								UpdateNodeRec(hueTreeView.SelectedNode);
								break;
							case "turnOffGroup":
								br.TurnGroupOn(false);
								UpdateNodeRec(hueTreeView.SelectedNode);
								break;
							case "deleteGroup":
								// The group list has changed, so the bridge is re-read and the
								// tree rebuilt.
								br.DeleteGroup();
								br.bridge.ReadImportantInfo();
								updateTreeview();
								break;
						}
					}
		}

		private void HueForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (ControlPoint != null)
			{
				// Ends the shared search when the form closes.
				ControlPoint.EndSearch();
			}
		}
	}
}
