/*
 * Provides the "use as input" checkbox row for one command parameter in the grid of a
 * CommandViewModel, backed by the container's is_input flag. A write first toggles the Browsable
 * attribute of the matching value row, so the value row hides while the parameter is an input. It
 * then sets is_input, which rebuilds the node's inputs and refreshes the grid.
 */
using commComponents;
using LogicCalculator;
using NetworkModel.Connectors;
using System;
using System.ComponentModel;

namespace NetworkModel.Nodes.Output
{
    class ParamInputPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        public delegate void ValueChanged(object source, EventArgs e);
        public CommandParamContainer paramContainer;
        private string _customDisplayName = "";
        public ParamInputPropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs) { }

        public override Type ComponentType
        {
            get { return typeof(CommandViewModel); }
        }
        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override Type PropertyType
        {
            get { return typeof(Boolean); }
        }
        public override String DisplayName
        {
            get { return _customDisplayName; }
        }
        public void SetDisplayName(string dname)
        {
            this._customDisplayName = dname;
        }
        public override bool CanResetValue(object component)
        {
            return false;
        }
        public override object GetValue(object component)
        {
            return paramContainer.is_input;
        }
        /// <summary>
        /// The grid does not offer a reset for this row, because CanResetValue returns false.
        /// </summary>
        public override void ResetValue(object component) { paramContainer.is_input = false; }
        public override void SetValue(object component, object value)
        {
            {
                // Maps cmd_n_input to cmd_n, the value row of the same parameter. Note that
                // Replace removes every "_input" in the name, not only the suffix.
                BrowsableAttribute browsableAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(paramContainer.commandModel)[this.Name.Replace("_input", "")].Attributes[typeof(BrowsableAttribute)];
                // BrowsableAttribute has no public setter, so its private field is written by
                // reflection: checked hides the value row and unchecked shows it. This happens
                // before is_input is set, because that setter refreshes the grid.
                browsableAttribute.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsableAttribute, !((Boolean)value));
            }
            paramContainer.is_input = (Boolean)value;
        }
        /// <summary>
        /// Returning false means the grid never draws this row as changed from its default.
        /// </summary>
        public override Boolean ShouldSerializeValue(object component) { return false; }
    }
}
