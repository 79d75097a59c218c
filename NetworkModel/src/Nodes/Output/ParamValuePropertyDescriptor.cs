/*
 * Provides the value row for one command parameter in the grid of a CommandViewModel. The row's
 * type follows the container's valType, so the grid picks a matching editor. Reads and writes go
 * through the container, which converts to and from the connector's stored text and reports the
 * edit to the node.
 */
using commComponents;
using LogicCalculator;
using NetworkModel.Connectors;
using System;

namespace NetworkModel.Nodes.Output
{
    class ParamValuePropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        public CommandParamContainer paramContainer;
        public Boolean IsReadOnlyField;
        private Type _propertyType = typeof(string);
        private string _customDisplayName = "";
        public ParamValuePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs) { }

        public override Type ComponentType
        {
            get { return typeof(CommandViewModel); }
        }
        public override bool IsReadOnly
        {
            // CommandViewModel sets this for constrained, boolean and custom-selector parameters.
            get { return IsReadOnlyField; }
        }
        public override Type PropertyType
        {
            // For example, a numeric parameter is edited as Double and a KNX parameter as
            // KnxWriteGroup. This type changes whenever valType changes.
            get { return paramContainer.valType; }
        }

        public void SetDisplayName(string dname)
        {
            this._customDisplayName = dname;
        }
        public override string DisplayName
        {
            get { return _customDisplayName; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }
        public override object GetValue(object component)
        {
            return paramContainer.value;

        }
        public override void ResetValue(object component) { paramContainer.value = null; }
        public override void SetValue(object component, object value)
        {
            // Any write here also reports the node as edited, through the container.
            paramContainer.value = value;
        }
        public override Boolean ShouldSerializeValue(object component)
        {
            return false;
        }




    }
}
