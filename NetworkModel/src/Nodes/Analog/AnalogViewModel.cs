/*
 * Base for the analog node view models: one input and one output label, a generic output connector
 * for every output, and, when the node is selected, the input and output counts hidden from the
 * property editor. Subclasses swap in their own connector types, labels and counts, and none of
 * them replaces the hiding step.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using commComponents.GlobalizedPropertyGrid;
using LogicModuleUtils;
using NetworkModel.Resources;

namespace NetworkModel.Nodes.Analog
{
    class AnalogViewModel : NodeViewModel
    {
        protected override string[] predefinedInputLabels() {
            return new string[] { NodesInfo.input_label };
        }

        protected override string[] predefinedOutputLabels() {
            return new string[] { NodesInfo.output_label };
        }

        override protected Type[] predefinedOutputTypes()
        {
            var vret = new Type[output_number];
            for (int i = 0; i < output_number; ++i)
            {
                vret[i] = typeof(Connectors.GenericOutputViewModel);
            }
            return vret;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

             // Hide input and output number
            
            var i = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["input_number"].Attributes[typeof(BrowsableAttribute)];
            // The private browsable field of the attribute is switched off by reflection, so the
            // grid no longer lists input_number.
            i.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(i, false);

            var o = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            o.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, false);

            var ov = (BrowsableAttribute)TypeDescriptor.GetProperties(this)["output_number"].Attributes[typeof(BrowsableAttribute)];
            ov.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ov, false);

            // Refresh runs once, after every flag is set, so the grid re-reads them all together.
            property_grid_refresh();
        }
    }
}
