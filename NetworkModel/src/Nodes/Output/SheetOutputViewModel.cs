/*
 * Output node view model that adds nothing to OutputViewModel beyond a parameterless constructor
 * that calls the base constructor.
 */
using NetworkModel.Connectors;
using NetworkModel.Resources;
using LogicCalculator;
using LogicModuleUtils;
using commComponents;
using System.Windows.Forms;
using System.Drawing.Design;

namespace NetworkModel.Nodes.Output
{
    public class SheetOutputViewModel : OutputViewModel
    {
        #region --CONSTRUCTORS--

        public SheetOutputViewModel() : base() { }

        #endregion --CONSTRUCTORS--
    }
}
