/*
 * Shutter node built by the base constructor from a parent and received data, exposing two ushort
 * properties. Each getter returns a base-class field, target or current_position_fp1. Each setter
 * stores its value in FunctionalParameterValueArray under MP or FP1 instead of writing that field.
 */
using CyvoDex.Constants;

namespace CyvoDex
{
    public class SwingingShutters : SytemexNode
    {
        public SwingingShutters(SysCyvoDex parent, byte[] ArrivedDataDirty) : base(parent, ArrivedDataDirty)
        {
        }

        public ushort ShutterClosure
        {
            get { return this.target; }
            set
            {
                // Inserts on first set and overwrites afterwards, so the key holds only the latest
                // value.
                if (this.FunctionalParameterValueArray.ContainsKey(NodeParameter.MP))
                {
                    this.FunctionalParameterValueArray[NodeParameter.MP] = value;
                }
                else
                {
                    this.FunctionalParameterValueArray.Add(NodeParameter.MP, value);
                }

            }
        }

        public ushort ShutterClosureSpeed
        {
            get { return this.current_position_fp1; }
            set
            {
                if (this.FunctionalParameterValueArray.ContainsKey(NodeParameter.FP1))
                {
                    this.FunctionalParameterValueArray[NodeParameter.FP1] = value;
                }
                else
                {
                    this.FunctionalParameterValueArray.Add(NodeParameter.FP1, value);
                }
            }
        }
    }
}
