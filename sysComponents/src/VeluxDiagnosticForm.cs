using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyvoDex;
using CyvoDex.Constants;

namespace sysComponents
{
    /// <summary>
    /// Diagnostic dialog of the Velux gateway (SysGatewayVeluxDiagnosticEditor): connects to the
    /// gateway, lists its nodes, logs the traffic and sends open/close/stop/position commands to the
    /// selected node or restarts the gateway. Positions are the gateway's main parameter, 0 (open)
    /// to 0xC800 (closed).
    /// </summary>
    public class VeluxDiagnosticForm : Form
    {
        public SysGatewayVelux sysVelux;

        private readonly SysCyvoDex _lib;
        private bool _connect_done;
        private readonly ListBox _nodes = new ListBox { Dock = DockStyle.Left, Width = 220 };
        private readonly TextBox _log = new TextBox { Dock = DockStyle.Bottom, Height = 160, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly NumericUpDown _position = new NumericUpDown { Minimum = 0, Maximum = 100, Width = 60 };

        public VeluxDiagnosticForm(string ip_address, string password, string ip_port)
        {
            Text = Resources.SysGatewayVelux.object_default_label;
            Width = 560;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            // The library may call this logger from its own threads; Log moves the write onto the
            // UI thread.
            _lib = new SysCyvoDex((message, sender) => Log(message), null);
            _lib.Host = ip_address;
            _lib.Password = password;
            // int.Parse throws on a port string that is not a whole number, so the dialog is never
            // built.
            _lib.Port = int.Parse(ip_port);

            FlowLayoutPanel commands = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            commands.Controls.Add(Button(Resources.SysGatewayVelux.Open, () => SendPosition(0)));
            commands.Controls.Add(Button(Resources.SysGatewayVelux.Close, () => SendPosition(0xC800)));
            commands.Controls.Add(Button(Resources.SysGatewayVelux.Stop, () => Send(node => node.GetStopCommandRequest())));
            commands.Controls.Add(new Label { Text = Resources.SysGatewayVelux.position, AutoSize = true });
            commands.Controls.Add(_position);
            // Scales the 0-100 percent box to the 0..0xC800 range: 50 gives 50 * 51200 / 100 =
            // 25600 (0x6400), and 100 gives 0xC800 exactly, which fits in a ushort.
            commands.Controls.Add(Button(Resources.SysGatewayVelux.SendCommand, () => SendPosition((ushort)(_position.Value * 0xC800 / 100))));
            commands.Controls.Add(Button(Resources.SysGatewayVelux.Restart_Velux_Gateway, () => _lib.RebootBridge()));
            Controls.Add(commands);
            Controls.Add(_nodes);
            Controls.Add(_log);
        }

        private Button Button(string text, Action click)
        {
            Button button = new Button { Text = text, Width = 200 };
            button.Click += (s, e) => click();
            return button;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // sysVelux is assigned after construction, so the name can only be added to the title
            // here.
            if (sysVelux != null)
                Text += " - " + sysVelux.name;
            new Thread(() =>
            {
                AllNodes nodes;
                AllGroups groups;
                string message;
                bool connected = _lib.ConnectAndGetObjects(out nodes, out groups, out message);
                // Set whether or not the connection succeeded, so closing the form after any
                // finished attempt stops communication. Closing before the attempt returns skips
                // stopCommunication.
                _connect_done = true;
                // BeginInvoke needs a window handle, so the result is dropped if the form has no
                // handle at this point.
                if (IsHandleCreated)
                    BeginInvoke(new Action(() =>
                    {
                        if (connected)
                            _nodes.Items.AddRange(nodes.Values.Cast<object>().ToArray());
                        else
                            Log(message);
                    }));
            }) { IsBackground = true }.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_connect_done)
                _lib.stopCommunication();
            base.OnFormClosed(e);
        }

        private void SendPosition(ushort position)
        {
            Send(node =>
            {
                // The position is written into the node's own parameter array, so it stays on that
                // node after the request is built.
                node.FunctionalParameterValueArray[NodeParameter.MP] = position;
                return node.GetSendCommandRequest();
            });
        }

        private void Send(Func<SytemexNode, byte[]> request)
        {
            SytemexNode node = _nodes.SelectedItem as SytemexNode;
            // With no node selected or no connection, the command is silently not sent.
            if (node != null && _lib.isConnected())
                _lib.EnqueueForSending(request(node));
        }

        private void Log(string message)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => Log(message)));
            else if (!IsDisposed)
                _log.AppendText(message + Environment.NewLine);
        }
    }
}
