using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.BACnet;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace sysComponents.BACNet
{
    /// <summary>
    /// The BACnet explorer of the gateway: it keeps the transport lines, finds the devices on each
    /// (who-is, locally or through a BBMD), reads their object lists, and lets the user pick the
    /// objects the gateway exposes. OK writes both into the gateway's XML, where init reads them
    /// back (BACNetConfigElements and BACNetElrivexElements).
    /// </summary>
    public class BACNet_Explorer : Form
    {
        /// <summary>The chosen objects, one node each with its descriptor as Tag.</summary>
        public TreeNode m_result_objects_nodes;
        /// <summary>
        /// Keyed by each descriptor's FullHashString, the same string a chosen-tree node carries as
        /// Name. Adding refuses a key that is already there, and removing goes by the key.
        /// </summary>
        public Dictionary<string, SysGatewayBACNetObjectDescriptor> obj_dict;

        /// <summary>
        /// m_devices is the dialog's working dictionary. m_gatewayDevices is the gateway's own,
        /// left alone until SaveToXml refills it.
        /// </summary>
        Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine> m_devices, m_gatewayDevices;
        /// <summary>
        /// The gateway's XML node. While it is null, SaveToXml writes nothing and the gateway's
        /// lines stay as they were.
        /// </summary>
        XmlNode m_node;

        readonly TreeView networkTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly TreeView chosenTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly PropertyGrid transportGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };

        /// <summary>How long a who-is waits for the i-am answers.</summary>
        public int DiscoveryWaitMs = 3000;

        public BACNet_Explorer()
        {
            Text = "BACnet explorer";
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(MakeButton("Add UDP line", (s, e) => AddTransport()));
            buttons.Controls.Add(MakeButton("Who-Is", (s, e) => DiscoverSelected(null, 0)));
            buttons.Controls.Add(MakeButton("Who-Is via BBMD", (s, e) => DiscoverViaBbmd()));
            buttons.Controls.Add(MakeButton("Read objects", (s, e) => ReadSelectedDevice()));
            buttons.Controls.Add(MakeButton("Add to gateway >", (s, e) => AddSelectedObject()));
            buttons.Controls.Add(MakeButton("< Remove", (s, e) => RemoveChosenObject()));

            SplitContainer left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 300 };
            left.Panel1.Controls.Add(networkTree);
            left.Panel2.Controls.Add(transportGrid);
            SplitContainer main = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 450 };
            main.Panel1.Controls.Add(left);
            main.Panel2.Controls.Add(chosenTree);

            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            // Saving comes before the result is set. Cancel skips this handler, so it leaves the
            // gateway's lines and XML untouched.
            ok.Click += (s, e) => { SaveToXml(); DialogResult = DialogResult.OK; Close(); };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            CancelButton = cancel;

            // Docking is laid out from the last-added control back. So bottom takes the bottom
            // edge before statusLabel sits above it, buttons takes the top, and main, added first,
            // fills what is left. Reordering these calls changes the layout.
            Controls.Add(main);
            Controls.Add(buttons);
            Controls.Add(statusLabel);
            Controls.Add(bottom);
            // Any node under a line, device or object alike, shows that line's transport. A node
            // with no line above it clears the grid.
            networkTree.AfterSelect += (s, e) => transportGrid.SelectedObject = LineOf(e.Node)?.Line;
        }

        static Button MakeButton(string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            return b;
        }

        /// <summary>Takes copies of the gateway's lines and chosen objects; the gateway keeps its own until OK.</summary>
        public void populateData(Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine> devices, TreeNode elrivexObjsNode,
            Dictionary<string, SysGatewayBACNetObjectDescriptor> objects, ref XmlNode my_node)
        {
            m_node = my_node;
            m_gatewayDevices = devices;
            // This is a new dictionary over the same entries, so lines added here don't reach the
            // gateway until OK. Null devices start an empty list.
            m_devices = new Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine>(devices ?? new Dictionary<BACNetElrivexTransportDescriptor, BACNetElrivexDeviceLine>());
            obj_dict = new Dictionary<string, SysGatewayBACNetObjectDescriptor>(objects ?? new Dictionary<string, SysGatewayBACNetObjectDescriptor>());
            // Clone copies the child nodes too, but their Tags stay the same descriptor objects.
            m_result_objects_nodes = elrivexObjsNode == null ? new TreeNode("Available Elrivex Objects") : (TreeNode)elrivexObjsNode.Clone();
            RefreshNetworkTree();
            chosenTree.Nodes.Clear();
            // A TreeNode can sit in one tree only, which is why the clone, not the gateway's node,
            // goes in here.
            chosenTree.Nodes.Add(m_result_objects_nodes);
            m_result_objects_nodes.Expand();
        }

        /// <summary>Adds the object under parent, named after the device and object, with its descriptor as Tag.</summary>
        public static TreeNode addNodeToElrivex(TreeNode parent, BacnetClient client, BACNetElrivexTransportDescriptor tr, BacnetDevice dev, BacnetObjectId objId, string objectName)
        {
            SysGatewayBACNetObjectDescriptor descriptor = new SysGatewayBACNetObjectDescriptor(tr, dev, objId);
            // With no object name, the text is the descriptor alone.
            TreeNode node = new TreeNode(string.IsNullOrEmpty(objectName) ? descriptor.ToString() : objectName + " (" + descriptor + ")");
            // The same key obj_dict uses, so a node and its dictionary entry match by it.
            node.Name = descriptor.FullHashString();
            node.Tag = descriptor;
            parent.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Walks up from a device or object node to the line above it. Returns null for a null node
        /// or one with no line above.
        /// </summary>
        BACNetElrivexDeviceLine LineOf(TreeNode node)
        {
            while (node != null && !(node.Tag is BACNetElrivexDeviceLine)) node = node.Parent;
            return node?.Tag as BACNetElrivexDeviceLine;
        }

        /// <summary>
        /// Rebuilds from scratch, which drops the selection. The levels are fixed: a line (Tag is
        /// the line), then a device (Tag is its BacnetDevice), then an object (Tag is its
        /// BacnetObjectId). AddSelectedObject relies on an object's parent being its device.
        /// </summary>
        void RefreshNetworkTree()
        {
            networkTree.Nodes.Clear();
            foreach (BACNetElrivexDeviceLine line in m_devices.Values)
            {
                TreeNode lineNode = networkTree.Nodes.Add(line.Line.FullHashString());
                lineNode.Tag = line;
                foreach (BacnetDevice dev in line.Devices.Values)
                {
                    TreeNode devNode = lineNode.Nodes.Add("Device " + dev.dev_id + " (" + dev.address + ")");
                    devNode.Tag = dev;
                    // A device whose object list was never read shows with no children.
                    if (dev.value_list == null) continue;
                    foreach (BacnetValue v in dev.value_list)
                        if (v.Value is BacnetObjectId)
                            devNode.Nodes.Add(new TreeNode(v.Value.ToString()) { Tag = v.Value });
                }
                lineNode.Expand();
            }
        }

        void AddTransport()
        {
            BACNetElrivexTransportDescriptor tr = new BACNetElrivexTransportDescriptor();
            tr.connectionType = BACNetElrivexTransportType.UDP;
            // Whether a new default UDP descriptor matches an existing one is up to the
            // descriptor's equality. On a match, nothing is added and nothing is shown.
            if (m_devices.ContainsKey(tr)) return;
            m_devices.Add(tr, new BACNetElrivexDeviceLine(tr));
            RefreshNetworkTree();
        }

        /// <summary>
        /// Opens the BBMD dialog on a started client of the selected line, so its own who-is
        /// answers are collected too; a BBMD confirmed there is kept as a router of the line and
        /// asked once more.
        /// </summary>
        void DiscoverViaBbmd()
        {
            BACNetElrivexDeviceLine line = LineOf(networkTree.SelectedNode);
            if (line == null) { statusLabel.Text = "Select a line first"; return; }
            int answered = 0;
            try
            {
                using (BacnetClient client = line.Line.getBacnetClient())
                using (BACNetBBMDadd dialog = new BACNetBBMDadd(client))
                {
                    // The handler goes on before Start so that answers arriving right after start
                    // are counted. The count is of i-am messages, so a device that answers twice
                    // adds two.
                    CollectIam(client, line, () => answered++);
                    // Started before the dialog opens, so answers to who-is requests sent from the
                    // dialog reach the handler.
                    client.Start();
                    dialog.ShowDialog(this);
                    // With no IP from the dialog, no router is kept and no further who-is is sent.
                    if (dialog.IP != null)
                    {
                        // Added on every confirm, and written out with the line on OK.
                        line.Line._routers.Add(new BACNetElrivexTransportDescriptor.BBMDRouterDescriptor { IP = dialog.IP, port = dialog.port });
                        client.RemoteWhoIs(dialog.IP.ToString(), dialog.port, line.Line.WhoLimitLow, line.Line.WhoLimitHigh);
                        // The client stays open through the wait. Answers that come after it is
                        // disposed are not collected.
                        Thread.Sleep(DiscoveryWaitMs);
                    }
                }
                statusLabel.Text = answered + " device(s) answered";
            }
            catch (Exception ex) { statusLabel.Text = "Who-Is failed: " + ex.Message; }
            RefreshNetworkTree();
        }

        /// <summary>Adds every device that answers on the client to the line, keyed by device id.</summary>
        static void CollectIam(BacnetClient client, BACNetElrivexDeviceLine line, Action answered)
        {
            client.OnIam += (sender, adr, device_id, max_apdu, segmentation, vendor_id) =>
            {
                // Answers for the same line lock its Devices, so concurrent answers don't
                // interleave their updates.
                lock (line.Devices)
                {
                    BacnetDevice known;
                    // A known device is replaced only when it answers from another address. The
                    // new entry has no value_list, so its objects must be read again. An answer
                    // from the same address keeps the entry and its read objects.
                    if (!line.Devices.TryGetValue(device_id, out known) || !adr.Equals(known.address))
                        line.Devices[device_id] = new BacnetDevice { address = adr, dev_id = device_id };
                    // Counted for every answer, known devices included.
                    answered();
                }
            };
        }

        /// <summary>
        /// The Who-Is button passes null, which makes Discover send a local who-is.
        /// </summary>
        void DiscoverSelected(string bbmdIp, int bbmdPort)
        {
            BACNetElrivexDeviceLine line = LineOf(networkTree.SelectedNode);
            if (line == null) { statusLabel.Text = "Select a line first"; return; }
            try
            {
                int found = Discover(line, bbmdIp, bbmdPort, DiscoveryWaitMs);
                statusLabel.Text = found + " device(s) answered";
            }
            catch (Exception ex) { statusLabel.Text = "Who-Is failed: " + ex.Message; }
            RefreshNetworkTree();
        }

        /// <summary>
        /// Sends a who-is on the line (through the BBMD at bbmdIp:bbmdPort when one is given) and
        /// adds every device that answers within waitMs, keyed by its device id. Returns how many
        /// answered.
        /// </summary>
        public static int Discover(BACNetElrivexDeviceLine line, string bbmdIp, int bbmdPort, int waitMs)
        {
            int answered = 0;
            using (BacnetClient client = line.Line.getBacnetClient())
            {
                CollectIam(client, line, () => answered++);
                client.Start();
                if (string.IsNullOrEmpty(bbmdIp))
                    client.WhoIs(line.Line.WhoLimitLow, line.Line.WhoLimitHigh);
                else
                    client.RemoteWhoIs(bbmdIp, bbmdPort, line.Line.WhoLimitLow, line.Line.WhoLimitHigh);
                // A waitMs of 0 disposes the client right after sending.
                Thread.Sleep(waitMs);
            }
            // The count is of answers, not of distinct devices.
            return answered;
        }

        void ReadSelectedDevice()
        {
            // Only a device node yields a device. With a line or object selected, nothing is read.
            BacnetDevice dev = networkTree.SelectedNode?.Tag as BacnetDevice;
            BACNetElrivexDeviceLine line = LineOf(networkTree.SelectedNode);
            if (dev == null || line == null) { statusLabel.Text = "Select a device first"; return; }
            // A true result means value_list was just set, so Count never meets a null.
            statusLabel.Text = ReadObjectList(line.Line, dev) ? dev.value_list.Count + " object(s) read" : "The device did not answer";
            RefreshNetworkTree();
        }

        /// <summary>Reads the device's object list into its value_list; false when the device does not answer.</summary>
        public static bool ReadObjectList(BACNetElrivexTransportDescriptor tr, BacnetDevice dev)
        {
            using (BacnetClient client = tr.getBacnetClient())
            {
                // Each read opens its own client, which must be started before the request.
                client.Start();
                IList<BacnetValue> values;
                // When the device does not answer, value_list keeps what it held.
                if (!client.ReadPropertyRequest(dev.address, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, dev.dev_id), BacnetPropertyIds.PROP_OBJECT_LIST, out values))
                    return false;
                // The device's own object is dropped so it can't be picked, and so is any value
                // that isn't an object id.
                dev.value_list = values.Where(v => v.Value is BacnetObjectId && ((BacnetObjectId)v.Value).type != BacnetObjectTypes.OBJECT_DEVICE).ToList();
                return true;
            }
        }

        void AddSelectedObject()
        {
            TreeNode sel = networkTree.SelectedNode;
            if (sel == null || !(sel.Tag is BacnetObjectId)) { statusLabel.Text = "Select an object first"; return; }
            // An object node's parent is always its device node, as RefreshNetworkTree builds
            // them.
            BacnetDevice dev = (BacnetDevice)sel.Parent.Tag;
            BACNetElrivexDeviceLine line = LineOf(sel);
            SysGatewayBACNetObjectDescriptor descriptor = new SysGatewayBACNetObjectDescriptor(line.Line, dev, (BacnetObjectId)sel.Tag);
            string hash = descriptor.FullHashString();
            // A descriptor already chosen is skipped without a message.
            if (obj_dict.ContainsKey(hash)) return;
            obj_dict.Add(hash, descriptor);
            // This builds a second descriptor for the node's Tag. It matches the dictionary's one
            // only by hash, which is why RemoveChosenObject removes by hash.
            addNodeToElrivex(m_result_objects_nodes, null, line.Line, dev, (BacnetObjectId)sel.Tag, null);
            m_result_objects_nodes.Expand();
        }

        void RemoveChosenObject()
        {
            TreeNode sel = chosenTree.SelectedNode;
            SysGatewayBACNetObjectDescriptor descriptor = sel?.Tag as SysGatewayBACNetObjectDescriptor;
            // The root and any folder node carry no descriptor, so they can't be removed.
            if (descriptor == null) return;
            // Removes by hash, since the node's Tag need not be the instance held in obj_dict.
            obj_dict.Remove(descriptor.FullHashString());
            sel.Remove();
        }

        /// <summary>Writes the lines, their devices, objects and routers, then the chosen objects, as init reads them, and hands the lines to the gateway.</summary>
        public void SaveToXml()
        {
            if (m_node == null) return;
            // Refilled in place rather than replaced, so whoever holds the gateway's dictionary
            // sees the new lines.
            if (m_gatewayDevices != null) { m_gatewayDevices.Clear(); foreach (var line in m_devices) m_gatewayDevices.Add(line.Key, line.Value); }
            XmlDocument doc = m_node.OwnerDocument;
            // Replace drops the old element first, so saving twice doesn't leave two.
            XmlElement config = Replace(m_node, "BACNetConfigElements");
            XmlElement transports = doc.CreateElement("BACTransports");
            config.AppendChild(transports);
            foreach (BACNetElrivexDeviceLine line in m_devices.Values)
            {
                XmlElement tr = doc.CreateElement("BACTransport");
                line.Line.updateNode(ref tr);
                XmlElement devices = doc.CreateElement("BACDevices");
                tr.AppendChild(devices);
                foreach (BacnetDevice dev in line.Devices.Values)
                {
                    XmlElement d = doc.CreateElement("BACDevice");
                    d.SetAttribute("dev_id", dev.dev_id.ToString());
                    d.SetAttribute("dev_hash", dev.address.FullHashString());
                    // A device never read gets no BACObjects element at all. A device read with no
                    // objects gets an empty one.
                    if (dev.value_list != null)
                    {
                        XmlElement objects = doc.CreateElement("BACObjects");
                        foreach (BacnetValue v in dev.value_list)
                        {
                            if (!(v.Value is BacnetObjectId)) continue;
                            BacnetObjectId id = (BacnetObjectId)v.Value;
                            XmlElement o = doc.CreateElement("BACObject");
                            // Tag and type are written as the enums' integer values.
                            o.SetAttribute("tag", ((int)v.Tag).ToString());
                            o.SetAttribute("type", ((int)id.type).ToString());
                            o.SetAttribute("instance", id.instance.ToString());
                            objects.AppendChild(o);
                        }
                        d.AppendChild(objects);
                    }
                    devices.AppendChild(d);
                }
                // BACRouters is written even when the line has no routers.
                XmlElement routers = doc.CreateElement("BACRouters");
                foreach (BACNetElrivexTransportDescriptor.BBMDRouterDescriptor r in line.Line._routers)
                {
                    XmlElement re = doc.CreateElement("BACRouter");
                    re.SetAttribute("ip", r.IP.ToString());
                    re.SetAttribute("port", r.port.ToString());
                    routers.AppendChild(re);
                }
                tr.AppendChild(routers);
                transports.AppendChild(tr);
            }
            XmlElement chosen = Replace(m_node, "BACNetElrivexElements");
            foreach (SysGatewayBACNetObjectDescriptor descriptor in obj_dict.Values)
            {
                XmlElement o = doc.CreateElement("BACObject");
                descriptor.updateNode(ref o, "");
                chosen.AppendChild(o);
            }
        }

        /// <summary>
        /// parent[name] finds only the first child element of that name. The new element goes at
        /// the end, after parent's other children.
        /// </summary>
        static XmlElement Replace(XmlNode parent, string name)
        {
            XmlNode old = parent[name];
            if (old != null) parent.RemoveChild(old);
            XmlElement el = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(el);
            return el;
        }
    }

    /// <summary>Picks one of the objects the gateway exposes, for an element's input or output.</summary>
    public class BACNetIOSelector : Form
    {
        public BACNetElrivexTransportDescriptor m_tr;
        public BacnetDevice m_dev;
        public BacnetObjectId m_objId;

        readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public BACNetIOSelector()
        {
            Text = "Select BACnet object";
            Size = new Size(420, 460);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            // OK with nothing or a folder selected still closes with OK, but with every field
            // cleared.
            ok.Click += (s, e) => { SelectDescriptor(tree.SelectedNode?.Tag as SysGatewayBACNetObjectDescriptor); DialogResult = DialogResult.OK; Close(); };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            Controls.Add(tree);
            Controls.Add(bottom);
            CancelButton = cancel;
        }

        public void populateForm(TreeNode elrivexObjsNode)
        {
            tree.Nodes.Clear();
            // Cloned because a node can belong to one tree only. A null node leaves the tree
            // empty.
            if (elrivexObjsNode != null) tree.Nodes.Add((TreeNode)elrivexObjsNode.Clone());
            tree.ExpandAll();
        }

        /// <summary>Takes the descriptor's parts; no descriptor (nothing or a folder selected) clears them.</summary>
        public void SelectDescriptor(SysGatewayBACNetObjectDescriptor descriptor)
        {
            m_tr = descriptor?._transport;
            m_dev = descriptor?._device;
            // With no descriptor, type MAX_BACNET_OBJECT_TYPE with instance 0 marks that no object
            // is chosen.
            m_objId = descriptor == null ? new BacnetObjectId(BacnetObjectTypes.MAX_BACNET_OBJECT_TYPE, 0) : descriptor._objectId;
        }
    }
}
