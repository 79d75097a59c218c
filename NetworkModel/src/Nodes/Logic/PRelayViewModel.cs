/*
 * Edits a PulseRelayNode with three logic inputs labelled set, reset and trigger, in that order,
 * and exposes its relay behaviour in the property grid. On selection it applies the base grid
 * changes and then hides input_number, so the inputs stay matched to the three fixed labels.
 */
using LogicCalculator;
using LogicCalculator.Nodes.Logic;
using NetworkModel.Connectors;
using NetworkModel.Connectors.Logic;
using NetworkModel.Nodes.Logic.Resources;
using System;
using System.ComponentModel;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using System.Windows.Controls;

namespace NetworkModel.Nodes.Logic
{
    internal class PRelayViewModel : LogicViewModel
    {
        public PRelayViewModel()
        {
            // Three inputs match the three labels returned by predefinedInputLabels.
            _default_input_number = 3;
        }

        protected override Type[] predefinedInputTypes()
        {
            Type[] types = new Type[input_number];
            // Every input is a LogicInputViewModel, so the default count of 3 gives three logic
            // inputs.
            for (int i = 0; i < input_number; i++)
            {
                types[i] = typeof(LogicInputViewModel);
            }

            return types;
        }
        public override bool generateDefaultObject()
        {
            this.refCoreNode = new PulseRelayNode();
            this.refCoreNode.num_of_inputs = _default_input_number;
            this.refCoreNode.num_of_outputs = _default_output_number;
            return true;
        }
        protected override string[] predefinedInputLabels()
        {
            return new string[] { Resources.PRelayViewModel.set_label, Resources.PRelayViewModel.reset_label, Resources.PRelayViewModel.trigger_label };
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Runs after the base call, so input_number is hidden in addition to whatever the base
            // hides. It uses the same reflection on the private browsable field as InputViewModel.
            BrowsableAttribute attr = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(attr, false);
            property_grid_refresh();
        }
        [IsCustomProperty(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public PulseRelayNode.RelayBehavior behavior
        {
            get
            {
                return (this.refCoreNode as PulseRelayNode).behavior;
            }
            set
            {
                PulseRelayNode.RelayBehavior new_val = value;
                // node_edited fires only when the behaviour actually changes; the value is stored
                // either way.
                if ((this.refCoreNode as PulseRelayNode).behavior != new_val)
                {
                    this.node_edited();
                }
                (this.refCoreNode as PulseRelayNode).behavior = new_val;
            }
        }
    }

}
