/*
 * A sheet input that keeps all of InputViewModel's behaviour unchanged.
 */
using LogicCalculator.Nodes.Input;
using LogicCalculator;

namespace NetworkModel.Nodes.Input
{
    internal class SheetInputViewModel : InputViewModel
    {

        public SheetInputViewModel() {
        }
    }

}
