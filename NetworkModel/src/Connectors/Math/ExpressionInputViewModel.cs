/*
 * Input connector view whose grid name is read-only and taken from the connector label.
 */
using LogicCalculator;
using System;
using System.Windows;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;

namespace NetworkModel.Connectors.Math
{
    class ExpressionInputViewModel : InputViewModel
    {
        public ExpressionInputViewModel(string name) : base(name)
        {
        }

        [IsCustomPropertyAttribute(true)]
        [PropertyOrder(1)]
        [ReadOnly(true)]
        public override string Name
        {
            get
            {
                // Without an attached connector the name shows as an empty string; PropertyOrder 1
                // lists it first.
                if (refCoreConnector != null)
                    return refCoreConnector.label;
                return "";
            }
        }

    }
}
