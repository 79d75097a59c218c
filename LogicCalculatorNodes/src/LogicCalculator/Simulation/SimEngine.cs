using System;
using System.Linq;
using System.Threading;
using LogicCalculator.Utils;

namespace LogicCalculator.Simulation
{
    /// <summary>
    /// Runs a network: on start every block is prepared, then a background loop ticks every
    /// TICK_MS milliseconds until stopped. Each tick calls TimedAction on every block and lets the
    /// output blocks send what the pass produced.
    /// </summary>
    public class SimEngine
    {
        public enum SimEngineStatus { STOPPED, GUI }

        public const int TICK_MS = 100;

        private readonly LogicNetwork network;
        private Thread loop;
        private volatile SimEngineStatus _status = SimEngineStatus.STOPPED;
        private readonly object tickLock = new object();

        public SimEngine(LogicNetwork network)
        {
            this.network = network;
        }

        public SimEngineStatus status { get { return _status; } }

        public void Start(SimEngineStatus newStatus)
        {
            if (_status != SimEngineStatus.STOPPED)
                return;
            Prepare(TimeConf.NowExt());
            _status = newStatus;
            loop = new Thread(run) { IsBackground = true, Name = "Logic engine" };
            loop.Start();
        }

        public void Stop()
        {
            _status = SimEngineStatus.STOPPED;
            loop?.Join();
            loop = null;
        }

        /// <summary>
        /// Prepares every block for execution, then lets the output blocks send their first values.
        /// </summary>
        public void Prepare(DateTime now)
        {
            lock (tickLock)
            {
                foreach (GenericNode node in network.NodeCollection.Values.ToList())
                    node.prepareNodeForExecution(Environment.TickCount, now);
                foreach (GenericOutputNode node in network.NodeCollection.Values.OfType<GenericOutputNode>().ToList())
                    node.sendAfterInitialization();
            }
        }

        public void Tick(DateTime now)
        {
            lock (tickLock)
            {
                foreach (GenericNode node in network.NodeCollection.Values.ToList())
                    node.TimedAction(Environment.TickCount, now);
                foreach (GenericOutputNode node in network.NodeCollection.Values.OfType<GenericOutputNode>().ToList())
                    node.sendAfterNetworkComputation();
            }
        }

        private void run()
        {
            while (_status != SimEngineStatus.STOPPED)
            {
                try
                {
                    Tick(TimeConf.NowExt());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SimEngine|Tick error: " + ex.Message);
                }
                Thread.Sleep(TICK_MS);
            }
        }
    }
}
