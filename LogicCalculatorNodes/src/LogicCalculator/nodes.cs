using System;
using LogicCalculator.Utils;
using MibeRa.Calculator.Parser;

namespace LogicCalculator
{
    /// <summary>
    /// Source node with no inputs. Its outputs are GenericOutputConnector, so they follow the
    /// out_send_mode resend rules.
    /// </summary>
    public class GenericInputNode : GenericNode
    {
        /// <summary>
        /// It is unknown, used only for KNX input node!!! It will then contain the object index.
        /// </summary>
        public int comm_obj_id = -1;

        public GenericInputNode() : base()
        {
            num_of_inputs = 0;
        }
        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }
    }

    /// <summary>
    /// Sink node with no outputs. The send hooks are empty here and are meant to be overridden.
    /// </summary>
    public class GenericOutputNode : GenericNode
    {

        public GenericOutputNode() : base()
        {
            num_of_outputs = 0;
        }
        /// <summary>
        /// Output connector is initialized after sending intialization telegram
        /// </summary>
        public virtual void sendAfterInitialization()
        {}
        /// <summary>
        /// Send after network computation
        /// </summary>
        public virtual void sendAfterNetworkComputation()
        {}

        public bool is_preparing = false;
        public bool pending_val = false;
    }
}
