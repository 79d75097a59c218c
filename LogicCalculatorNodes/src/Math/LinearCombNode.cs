/*
 * Outputs a weighted sum of its inputs, where each LinearInputConnector contributes its
 * convertedValue times its load. InitWithXml creates the connectors from XML. conn_dataChanged
 * checks input readiness, the trigger flag and the gate before it recomputes and writes output 0.
 */
using System;

using System.Xml;

namespace LogicCalculator.Nodes.Math
{
    public class LinearCombNode: GenericNode
    {

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlNode inputsElem = XmlCfg["Inputs"];
            if (inputsElem != null)
            {

                foreach (XmlNode inpElem in inputsElem)
                {
                    LinearInputConnector tmp = (LinearInputConnector)Activator.CreateInstance(this.typeOfInputs());
                    tmp.parentNode = this;
                    tmp.InitWithXml(inpElem);
                    _inputConnectors[tmp.index] = tmp;
                }
            }

            XmlNode outputsElem = XmlCfg["Outputs"];
            if (outputsElem != null)
            {
                foreach (XmlNode outpElem in outputsElem)
                {
                    GenericOutputConnector tmp = (GenericOutputConnector)Activator.CreateInstance(this.typeOfOutputs());
                    tmp.parentNode = this;
                    tmp.InitWithXml(outpElem);
                    _outputConnectors[tmp.index] = tmp;
                }
            }
        }

        /*
         * The inputs for this node are of the type LinearInputConnector
         */
        internal override Type typeOfInputs()
        {
            return typeof(LinearInputConnector);
        }
        /*
         * The outputs for this node are of the type GenericOutputConnector
         */
        internal override Type typeOfOutputs()
        {
            return typeof(GenericOutputConnector);
        }



        /// <summary>
        /// With _awaitAllInputs set, any input whose data is still null blocks evaluation;
        /// otherwise, including with no inputs, it returns true.
        /// </summary>
        public override bool EvaluateIfInputsArePopulated()
        {
            if (_awaitAllInputs)
            {
                foreach (InputConnector ic in _inputConnectors.Values)
                {
                    if (ic.data == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }




        public override void conn_dataChanged(InputConnector trigger)
        {
            // Readiness is checked before the trigger flag, so nothing is computed until all
            // inputs have data when _awaitAllInputs is set.
            if (EvaluateIfInputsArePopulated() == false)
            {
                return;
            }

            // Inputs whose trigger_input is false update their value without recalculating; that
            // value is used when a trigger input next fires.
            if (trigger.trigger_input == false)
            {
                return;
            }

            bool evaluate = false;
            bool force_out = false;
            // Gate decision: a disabled gate always evaluates, and an enabled gate whose value is
            // false blocks everything. When the gate value is true, data inputs evaluate, while a
            // change on the gate itself evaluates only with recalculate_node set; only that path
            // can set force_out.
            if (gateEnabled == true)
            {

                if (gateConnector.convertedValue == true)
                {

                    if (trigger == gateConnector)
                    {
                        if (gateConnector.recalculate_node == true)
                        {
                            evaluate = true;
                            if (gateConnector.force_out == true)
                            {
                                force_out = true;
                            }
                        }
                    }
                    else
                    {
                        evaluate = true;
                    }
                }
            }
            else
            {
                evaluate = true;
            }

            if (evaluate == true)
            {
                // Inputs are read by key 0 to Count-1, so keys must be contiguous from 0. For
                // example, values 2 and 3 with loads 0.5 and 4 give 2*0.5 + 3*4 = 13.
                LinearInputConnector firstTerm = (LinearInputConnector)_inputConnectors[0];
                double result = firstTerm.convertedValue * firstTerm.load;
                for (int i = 1; i < _inputConnectors.Count; i++)
                {
                    LinearInputConnector c = (LinearInputConnector)_inputConnectors[i];
                    result += c.convertedValue * c.load;
                }

                if (force_out == true)
                {
                    // With force_out, the stored _data is nulled before the assignment, so the
                    // previous output value is discarded first.
                    _outputConnectors[0]._data = null;
                }
                _outputConnectors[0].data = result;
            }
        }
    }
}
