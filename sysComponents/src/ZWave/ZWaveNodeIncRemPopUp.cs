/*
 * Runs a modal popup that drives a Z-Wave node inclusion or exclusion on a background thread while
 * a progress indicator spins. SetTimerAndStart records the mode and parent, arms a timer for the
 * overall duration, starts the worker thread and then blocks in ShowDialog. The worker polls the
 * controller every 100 ms, moves the shared stage field according to the status strings the
 * controller returns, and sends label text to the UI thread. On reaching finished or error it
 * fires ActionWhenTerminated and re-arms the same timer for 3 seconds, so the timer tick closes
 * the dialog after a timeout or after the result has been shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace sysComponents.ZWave
{
    public partial class ZWaveNodeIncRemPopUp : Form
    {
        /// <summary>
        /// Written by the worker thread and read by the UI-side handlers to decide whether the
        /// controller still needs a stop call.
        /// </summary>
        NodeMgmtStage operation_stage;

        /// <summary>
        /// Optional callback started with BeginInvoke when the worker reaches finished or error; it
        /// is not raised when the worker is aborted by the stop button, CompletedTask or the
        /// timeout.
        /// </summary>
        public Action ActionWhenTerminated;

        /// <summary>
        /// Worker running ElaborationThread; the stop button, the timer tick and CompletedTask
        /// abort it if it is still alive.
        /// </summary>
        public Thread elaborationThread;
        /// <summary>
        /// Must be assigned before SetTimerAndStart, because the worker calls it as soon as it
        /// starts.
        /// </summary>
        public SysZWaveController ctrl;

        /// <summary>
        /// Used as the dialog owner and to clear its adding_node or removing_node flag when the
        /// user stops the operation.
        /// </summary>
        ZWaveNodesMgmt _parent;

        /// <summary>
        /// True selects the add-node start, query and stop calls; false selects the remove-node
        /// ones.
        /// </summary>
        bool _include = false;

        /// <summary>
        /// finished and error are the terminal stages that make the worker exit; the other stages
        /// keep it polling.
        /// </summary>
        private enum NodeMgmtStage
        {
            not_started,
            waiting_node,
            post_elaborationg,
            finished,
            error,
        }

        public ZWaveNodeIncRemPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Duration is in seconds: 30 gives a 30000 ms timer, after which the tick aborts a
        /// still-running worker and stops the controller operation. ShowDialog blocks, so this
        /// method returns only after the form closes.
        /// </summary>
        public void SetTimerAndStart(bool include, int duration, ZWaveNodesMgmt parent)
        {
            _parent = parent;
            _include = include;

            // Reset so the worker begins with the controller start call.
            this.operation_stage = NodeMgmtStage.not_started;

            superImposedTimer.Interval = duration * 1000;
            superImposedTimer.Enabled = true;
            progressIndicator1.Start();
            this.elaborationThread = new Thread(ElaborationThread);
            this.elaborationThread.Start();
            this.TopMost = true;
            this.ShowDialog(parent);
        }

        private void ElaborationThread()
        {
            try
            {
                while (true)
                {
                    switch (this.operation_stage)
                    {
                        case NodeMgmtStage.not_started:
                            if (_include)
                            {
                                SetMainText("Going to enable node inclusion...");
                                String otp;
                                // If the start call returns false, the stage stays not_started and
                                // the call is retried on the next pass after the 100 ms sleep.
                                if (ctrl.ControllerStartAddNode(out otp))
                                {
                                    this.operation_stage = NodeMgmtStage.waiting_node;
                                    SetMainText("Node inclusion enabled. Press button on node to include.");
                                }
                            }
                            else
                            {
                                SetMainText("Going to enable node exclusion...");
                                String otp;
                                if (ctrl.ControllerStartRemoveNode(out otp))
                                {
                                    this.operation_stage = NodeMgmtStage.waiting_node;
                                    SetMainText("Node exclusion enabled. Press button on node to exclude.");
                                }
                            }
                            break;
                        // Both stages poll the same query call; only the reply changes the stage.
                        case NodeMgmtStage.waiting_node:
                        case NodeMgmtStage.post_elaborationg:
                            String output;

                            bool ok = false;
                            if (_include)
                            {
                                ok = ctrl.ControllerQueryAddNode(out output);
                            }
                            else
                            {
                                ok = ctrl.ControllerQueryRemoveNode(out output);
                            }

                            if (ok)
                            {
                                // The reply's first character selects the case: "1" keeps waiting,
                                // "3" carries pipe-separated fields, and any other character ends
                                // the operation.
                                string first = output.Substring(0, 1);

                                switch (first)
                                {
                                    case "1":
                                        this.operation_stage = NodeMgmtStage.waiting_node;
                                        break;

                                    case "3":
                                        // Example: reply "3|12|0" splits into ["3","12","0"]; "12"
                                        // is shown as the node and "0" is the status in
                                        // parameters[2]. A reply with fewer than three fields, or
                                        // an unlisted status, leaves the stage unchanged and is
                                        // polled again.
                                        string[] parameters = output.Split(new string[] { "|" }, StringSplitOptions.None);

                                        if (parameters.Length > 2)
                                        {
                                            switch (parameters[2])
                                            {
                                                case "1":
                                                    this.operation_stage = NodeMgmtStage.post_elaborationg;
                                                    if (_include)
                                                    {
                                                        SetMainText("Adding new node : " + parameters[1]);
                                                    }
                                                    else
                                                    {
                                                        SetMainText("Removing node : " + parameters[1]);
                                                    }
                                                    break;

                                                // For inclusion "0" does not finish: polling
                                                // continues until status "4" or a reply starting
                                                // with something other than "1" or "3".
                                                case "0":
                                                    if (_include)
                                                    {
                                                        this.operation_stage = NodeMgmtStage.post_elaborationg;
                                                        SetMainText("Added new node : " + parameters[1]);
                                                    }
                                                    else
                                                    {
                                                        this.operation_stage = NodeMgmtStage.finished;
                                                        SetMainText("Node removed successfully : " + parameters[1]);
                                                    }
                                                    break;

                                                case "3":
                                                    this.operation_stage = NodeMgmtStage.post_elaborationg;
                                                    SetMainText("Reading new node properties : " + parameters[1]);
                                                    break;

                                                case "4":
                                                    this.operation_stage = NodeMgmtStage.finished;
                                                    SetMainText("Completed! new node id: " + parameters[1]);
                                                    break;

                                            }
                                        }
                                        break;

                                    // For exclusion no text is set here, so the label keeps its
                                    // last message.
                                    default:
                                        this.operation_stage = NodeMgmtStage.finished;
                                        if(_include)
                                        SetMainText("Completed! new node included and read");
                                        break;
                                }
                            }
                            break;

                        case NodeMgmtStage.finished:
                        case NodeMgmtStage.error:
                            // BeginInvoke starts the callback asynchronously, so the worker does
                            // not wait for it before finishing.
                            if (ActionWhenTerminated != null) ActionWhenTerminated.BeginInvoke(null, null);
                            // The worker returns right after this, so the thread ends without the
                            // timer needing to abort it.
                            OperationCompletedFromThread();
                            return;
                    }

                    // Sets the 100 ms polling interval between controller calls.
                    Thread.Sleep(100);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread through Invoke, colours the indicator red for error
        /// and green otherwise, and re-arms superImposedTimer.
        /// </summary>
        private void OperationCompletedFromThread()
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(OperationCompletedFromThread));
                return;
            }

            progressIndicator1.Stop();
            progressIndicator1.CircleColor = this.operation_stage == NodeMgmtStage.error ? Color.Red : Color.Green;
            // Replaces the remaining operation timeout, so the tick closes the form 3 s after the
            // result is shown; the stage is then terminal, so the tick sends no stop call.
            superImposedTimer.Interval = 3000;
            superImposedTimer.Enabled = true;
        }


        private delegate void SetMainTextDelegate(string text);
        /// <summary>
        /// Null text is ignored; calls from the worker are passed to the UI thread with
        /// label1.Invoke, which waits until the label is updated.
        /// </summary>
        public void SetMainText(string text)
        {
            if (text != null)
            {
                if (label1.InvokeRequired)
                {
                    label1.Invoke(new SetMainTextDelegate(SetMainText), new object[] { text });
                }
                else
                {
                    label1.Text = text;
                }
            }
        }

        /// <summary>
        /// Lets outside code end the operation with a final message: it runs on the UI thread,
        /// aborts a live worker, shows green and closes the form through the timer 3 s later. Once
        /// the worker is aborted, the tick finds no live thread and only closes the form, without a
        /// controller stop call.
        /// </summary>
        public void CompletedTask(string text)
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action<string>(v_text => {
                    CompletedTask(v_text);
                }), text);
                return;
            }
            if (text != null)
            {
                label1.Text = text;
            }
            if (this.elaborationThread != null && this.elaborationThread.IsAlive)
            {
                try
                {
                    this.elaborationThread.Abort();
                }
                catch { }
            }

            progressIndicator1.Stop();
            progressIndicator1.CircleColor = Color.Green;
            superImposedTimer.Interval = 3000;
            superImposedTimer.Enabled = true;
        }

        /// <summary>
        /// The worker is aborted and the form closed only when the controller's stop call returns
        /// true.
        /// </summary>
        private void stopBtn_Click(object sender, EventArgs e)
        {
            if (this.operation_stage != NodeMgmtStage.finished || this.operation_stage != NodeMgmtStage.error)
            {
                if (_include)
                {
                    if (ctrl.ControllerStopAddNode())
                    {
                        if (this.elaborationThread != null && this.elaborationThread.IsAlive)
                        {
                            try
                            {
                                this.elaborationThread.Abort();
                            }
                            catch { }
                        }
                        this.Close();
                    }
                    // Cleared whatever the stop call returned; if it returned false the dialog
                    // stays open.
                    _parent.adding_node = false;
                }
                else
                {
                    if (ctrl.ControllerStopRemoveNode())
                    {
                        if (this.elaborationThread != null && this.elaborationThread.IsAlive)
                        {
                            try
                            {
                                this.elaborationThread.Abort();
                            }
                            catch { }
                        }
                        this.Close();
                    }
                    // Cleared whatever the stop call returned, as on the inclusion path.
                    _parent.removing_node = false;
                }
            }
        }

        /// <summary>
        /// Fires at the operation timeout or 3 s after completion. A controller stop is sent only
        /// when the worker was still alive and the stage was not terminal, which means a timeout
        /// during the operation. The form closes in every case.
        /// </summary>
        private void superImposedTimer_Tick_1(object sender, EventArgs e)
        {
            if (this.elaborationThread != null && this.elaborationThread.IsAlive)
            {
                try
                {
                    this.elaborationThread.Abort();
                }
                catch { }
                if (this.operation_stage != NodeMgmtStage.finished && this.operation_stage != NodeMgmtStage.error)
                {
                    if (_include) ctrl.ControllerStopAddNode(); else ctrl.ControllerStopRemoveNode();
                }
            }
            this.Close();
        }

     
    }
}
