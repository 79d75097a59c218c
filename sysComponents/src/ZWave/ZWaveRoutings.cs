/*
 * Hosts the routing matrix in a dialog and feeds it. UpdateAndShow puts the table in its updating
 * state, starts ReadRoutingTable on a separate thread and then blocks in ShowDialog. The worker
 * asks ctrl for the routing table as one string, parses it into simple_links (node id to neighbour
 * ids) and hands it to the table on the UI thread through ReadRoutingTableFinished. RoutingTable
 * turns those neighbour lists into a RoutingValue for each reachable node pair by searching paths
 * of up to three hops. The Close button stops a read that is still running before it closes, and
 * Save writes the matrix to a chosen file.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace sysComponents.ZWave
{
    public partial class ZWaveRoutings : Form
    {
        /// <summary>
        /// Must be set before UpdateAndShow, because ReadRoutingTable dereferences it on the worker
        /// thread.
        /// </summary>
        public SysZWaveController ctrl;
        private ZWaveNodesMgmt _parent;
        private Dictionary<byte, byte[]> simple_links;
        Thread readThread;

        public ZWaveRoutings()
        {
            InitializeComponent();
        }

        public void UpdateAndShow(ZWaveNodesMgmt parent)
        {
            _parent = parent;
            zWaveRoutingTable1.setUpdating();
            // The thread is started before ShowDialog because ShowDialog blocks until the form
            // closes.
            readThread = new Thread(ReadRoutingTable);
            readThread.Start();

            ShowDialog(parent);
        }

        public void ReadRoutingTableFinished()
        {
            // Invoke reruns this method on the UI thread and waits for it, so the table's fields
            // are assigned on that thread.
            if(InvokeRequired)
            {
                Invoke(new Action(ReadRoutingTableFinished));
            } else
            {
                zWaveRoutingTable1.routing_values = simple_links;
                zWaveRoutingTable1.setUpdatingFinished();
            }
        }

        public void ReadRoutingTable()
        {
            string routArray = "";
            // If the call fails or returns an empty string, nothing is handed over and the table
            // keeps showing its updating text.
            if (ctrl.ControllerRetrieveRoutingTable(0, ref routArray))
            {
                try
                {

                    if (!string.IsNullOrEmpty(routArray))
                    {
                        simple_links = new Dictionary<byte, byte[]>();
                        // The expected form is node*neighbours entries joined by &. For example,
                        // "1*2,5&2*1&5*1" gives {1: [2, 5], 2: [1], 5: [1]}.
                        string[] lines = routArray.Split(new[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string line in lines)
                        {
                            string[] columns = line.Split(new[] { "*" }, StringSplitOptions.None);
                            if (columns.Length == 0)
                                continue;
                            byte nodeId = byte.Parse(columns[0]);
                            // A line without * leaves this null. The RoutingTable constructor then
                            // throws when it copies the list, and the table stays in its updating
                            // state.
                            byte[] connectedToNodes = null;
                            if (columns.Length > 1)
                            {
                                string[] items = columns[1].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                connectedToNodes = new byte[items.Length];
                                int i = 0;
                                foreach (string item in items)
                                {
                                    // byte.Parse throws on text that is not a number from 0 to
                                    // 255. The catch below then skips ReadRoutingTableFinished.
                                    connectedToNodes[i] = byte.Parse(item);
                                    i++;
                                }
                            }
                            simple_links[nodeId] = connectedToNodes;
                        }

                        ReadRoutingTableFinished();
                    }
                }
                catch { }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (readThread != null && readThread.IsAlive)
            {
                try
                {
                    // A read that is still running when Close is pressed is aborted before the
                    // form closes. Exceptions from Abort are ignored.
                    readThread.Abort();
                }
                catch
                {
                }
            }
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "routing.jpg";
            saveFileDialog1.DefaultExt = "*.jpg";
            saveFileDialog1.Filter = "Jpg images|*.jpg|All Files  (*.*)|*.*";
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // SaveAsImage returns false while the table is updating, before any full paint, or
                // when writing fails.
                if (!zWaveRoutingTable1.SaveAsImage(saveFileDialog1.FileName))
                    MessageBox.Show(this, "Routing table could not be saved to " + saveFileDialog1.FileName, "Routing Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    public class RoutingTable
    {
        public Dictionary<byte, Dictionary<byte, RoutingValue>> routes;
        private Dictionary<byte, byte[]> simple_links;

        /// <summary>
        /// Builds routes[k][j] for every pair of keys. With the control's seed data {1:[1,2,5],
        /// 2:[1,2], 5:[1,5]}, take node 2 to node 5. 5 is not in [1,2], so the iterator checks 2's
        /// neighbours and skips 2 as the origin. It finds 5 in 1's list and records length 2 with
        /// one route.
        /// </summary>
        public RoutingTable(Dictionary<byte, byte[]> _simple_links)
        {
            simple_links = _simple_links;
            routes = new Dictionary<byte, Dictionary<byte, RoutingValue>>();
            List<byte> connectedToFirst = new List<byte>(simple_links.Keys);
            foreach (byte k in connectedToFirst)
            {
                // A null neighbour list makes this copy throw, so the whole constructor fails.
                List<byte> connectedToSecond = new List<byte>(simple_links[k]); 
                // Routes for node k
                Dictionary<byte, RoutingValue> routeForNode = new Dictionary<byte, RoutingValue>();
                routes[k] = routeForNode;

                // Targets for node k, for each of them, starting node has optimal route (connected)
                foreach (byte j in connectedToFirst)
                {
                    // j node == i node, i can only route from i to i
                    if (j == k)
                    {
                        // The diagonal gets length 0 with one route, which the control draws gray.
                        RoutingValue jrv = new RoutingValue();
                        jrv.target_nodeId = j;
                        jrv.route_len = 0;
                        jrv.routes_count++;
                        routeForNode[j] = jrv;
                        continue;
                    }
                    
                    // for each node of connected to i, we have optimal routing (1 step)
                    int temp_len = 1;
                    if (connectedToSecond.Contains(j))
                    {
                        RoutingValue ji_rv = new RoutingValue();
                        ji_rv.target_nodeId = j;
                        ji_rv.route_len = 1;
                        ji_rv.routes_count++;
                        routeForNode[j] = ji_rv;
                    }
                    else
                    {
                        RoutingValue prev_ji_rv;
                        if (routeForNode.ContainsKey(j))
                            prev_ji_rv = routeForNode[j];
                        else
                        {
                            prev_ji_rv = new RoutingValue();
                            prev_ji_rv.target_nodeId = j;
                        }

                        temp_len++;
                        // Direct neighbours are handled above. Any other target is searched from
                        // k's neighbours with len 2, and k is passed as the origin so that it is
                        // never used as an intermediate hop.
                        RoutingIterator(k, j, k, ref prev_ji_rv, ref temp_len);

                        // A target with no route found gets no entry, which the control draws red.
                        if(prev_ji_rv.routes_count > 0)
                            routeForNode[j] = prev_ji_rv; // save new routes
                    }
                }
            }
        }

        /// <summary>
        /// Counts paths from start_node through one neighbour to target_node, adding one more hop
        /// on a miss, up to three hops in all. For example, take links 1:[2], 2:[1,3], 3:[2,4],
        /// 4:[3] and target 4 from 1. Neighbour 2 lacks 4, so the call recurses from 2 at length 3,
        /// skips origin 1, finds 4 in 3's list and records length 3 with one route.
        /// </summary>
        public void RoutingIterator(byte start_node, byte target_node, byte primitive_node, ref RoutingValue routing, ref int len)
        {
            // start_node must be a key of simple_links. The constructor passes a key, and
            // recursion only goes through nodes checked with ContainsKey.
            List<byte> connectedToK = new List<byte>(simple_links[start_node]);
            int current_len = len;
            foreach (byte j in connectedToK)
            {
                if (j == primitive_node)
                    continue;

                if(simple_links.ContainsKey(j))
                {
                    List<byte> connectedToK_Second = new List<byte>(simple_links[j]);
                    if (connectedToK_Second.Contains(target_node))
                    {
                        // route_len takes the length of the latest match, so the visiting order
                        // decides it. routes_count totals the matches of every length.
                        routing.route_len = current_len;
                        routing.routes_count++;
                        continue;
                    } else
                    {
                        if (j != primitive_node)
                        {
                            // Each miss recurses one level deeper than this call, independently of
                            // its siblings. Starting at 2, misses recurse at 3; misses there reach 4
                            // and do not recurse again.
                            int next_len = current_len + 1;
                            if (next_len < 4)
                            {
                                RoutingIterator(j, target_node, primitive_node, ref routing, ref next_len);
                            }
                        }
                    }
                }
            }
        }
    }

    public class RoutingValue
    {
        public byte target_nodeId;
        public int routes_count;
        public int route_len;
    }
}
