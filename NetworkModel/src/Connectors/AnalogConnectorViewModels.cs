/*
 * Connects property-grid rows to the settings of core logic connectors, one view model per
 * connector kind. Each property casts refCoreConnector to the connector type it expects, and reads
 * and writes that connector directly. Setters call ParentNode.node_edited() only when the new
 * value differs, and they do it before the write. Some rows are shown or hidden at run time: the
 * code fetches the BrowsableAttribute instance through TypeDescriptor, sets its private
 * "browsable" field by reflection, and then usually asks the parent node to refresh the grid.
 */
using System;
using System.ComponentModel;
using LogicCalculator;
using LogicModuleUtils;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using NetworkModel.Nodes.Analog;

namespace NetworkModel.Connectors
{
    /// <summary>
    /// Base for input connectors; it adds the trigger flag, whose row is hidden when the parent
    /// command sends on parameter change.
    /// </summary>
    public class InputViewModel : ConnectorViewModel
    {
        public InputViewModel(string name)
            : base(name)
        { }


        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public virtual bool trigger
        {
            // With no core connector attached, trigger reads as true, and writes are dropped by
            // the setter.
            get { return (refCoreConnector == null) ? true : (refCoreConnector as InputConnector).trigger_input; }
            set
            {
                if (refCoreConnector == null) return;
                // The comparison runs before the assignment, so writing the same value again does
                // not mark the node as edited.
                if ((refCoreConnector as InputConnector).trigger_input != value) ParentNode.node_edited();
                (refCoreConnector as InputConnector).trigger_input = value;
                // Re-evaluates the trigger row's visibility after every accepted write, even when
                // the value did not change.
                updatePropertyEditorWhenSelected();
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            bool show_triggers;
            show_triggers = true;

            // The trigger only stays visible when the owning node is not a command node set to
            // send on Param_change; for any other parent node it is always shown.
            Nodes.Output.CommandViewModel command = ParentNode as Nodes.Output.CommandViewModel;
            if (command != null)
                if (command.send_type == SysLogicCommandTrigger.Param_change)
                    show_triggers = false;

            // The property is looked up by its name string, so renaming trigger would make this
            // null and skip the visibility change.
            PropertyDescriptor trigger_descriptor = TypeDescriptor.GetProperties(this)["trigger"];
            if (trigger_descriptor != null)
            {
                BrowsableAttribute browsable = trigger_descriptor.Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
                // Writing the private field changes the attribute instance that TypeDescriptor
                // returned, which is how the grid learns the new visibility.
                browsable.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsable, show_triggers);
            }

            // The grid must be refreshed for the changed visibility to appear.
            ParentNode.property_grid_refresh();
        }
    }







    /// <summary>
    /// Adds nothing to ConnectorViewModel; it serves as the common base for the output view models
    /// below.
    /// </summary>
    internal class OutputViewModel : ConnectorViewModel
    {
        public OutputViewModel(string name)
            : base(name)
        { }
    }



    internal class GateViewModel : ConnectorViewModel
    {
        public GateViewModel(string name)
            : base(name)
        { }


        /// <summary>
        /// force_out and recalculate_node share one visibility rule: both follow
        /// ParentNode.ShowRecalculateNode.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Unlike InputViewModel, there is no null check here; both names must match properties
            // declared in this class.
            BrowsableAttribute browsable = TypeDescriptor.GetProperties(this)["recalculate_node"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            browsable.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsable, ParentNode.ShowRecalculateNode);
            browsable = TypeDescriptor.GetProperties(this)["force_out"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            browsable.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsable, ParentNode.ShowRecalculateNode);
        }



        /// <summary>
        /// Of the three gate flags, only gate_inverted raises OnPropertyChanged after a write. A
        /// missing core connector reads as false.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [PropertyOrder(31)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool gate_inverted { get { return (refCoreConnector == null) ? false : (refCoreConnector as GateConnector).inverted; } set { if (refCoreConnector == null) return; if ((refCoreConnector as GateConnector).inverted != value) ParentNode.node_edited(); (refCoreConnector as GateConnector).inverted = value; OnPropertyChanged("gate_inverted"); } }





        /// <summary>
        /// Follows the same pattern as gate_inverted: it reads false without a connector, ignores
        /// writes in that case, and marks the node edited only on a change.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [PropertyOrder(35)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool force_out { get { return (refCoreConnector == null) ? false : (refCoreConnector as GateConnector).force_out; } set { if (refCoreConnector == null) return; if ((refCoreConnector as GateConnector).force_out != value) ParentNode.node_edited(); (refCoreConnector as GateConnector).force_out = value; } }



        /// <summary>
        /// Shown or hidden together with force_out by updatePropertyEditorWhenSelected.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [PropertyOrder(36)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool recalculate_node { get { return (refCoreConnector == null) ? false : (refCoreConnector as GateConnector).recalculate_node; } set { if (refCoreConnector == null) return; if ((refCoreConnector as GateConnector).recalculate_node != value) ParentNode.node_edited(); (refCoreConnector as GateConnector).recalculate_node = value; } }

    }



    /// <summary>
    /// Selector inputs hide the inherited trigger row and add a default value plus a read-only
    /// send_always flag.
    /// </summary>
    internal class SelectorViewModel : InputViewModel
    {
        public SelectorViewModel(string name)
            : base(name)
        { }



         
        /// <summary>
        /// This override exists only to carry Browsable(false); reads and writes still go through
        /// InputViewModel.trigger.
        /// </summary>
        [Browsable(false)]
        public override bool trigger { get { return base.trigger; } set { base.trigger = value; } }



        [PropertyOrder(65)]
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        public int default_value
        {
            get
            {
                // The stored value is cast to int for display.
                return (int)(refCoreConnector as AnalogInputConnectorSelector).default_value;
            }
            set
            {
                // Values outside 0 to 255 are dropped silently. For example, 300 leaves
                // default_value unchanged and does not call node_edited.
                if (value < 0 || value > 255) return;
                AnalogInputConnectorSelector selector = (refCoreConnector as AnalogInputConnectorSelector);
                if (selector.default_value != value) ParentNode.node_edited();
                selector.default_value = value;
            }
        }

        /// <summary>
        /// Only a getter is declared, so the property grid treats this row as read-only.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(70)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool send_always  
        { 
            get 
            { 
                return (refCoreConnector as AnalogInputConnectorSelector).send_always; 
            } 
        }
    }



    /// <summary>
    /// Analog inputs always report trigger as true and hide the row.
    /// </summary>
    internal class AnalogInputViewModel : InputViewModel
    {

        public AnalogInputViewModel(string name)
            : base(name)
        { }



        [IsCustomPropertyAttribute(true)]
        [Browsable(false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public override bool trigger { get { return true; } }
    }



    /// <summary>
    /// Keeps the inherited trigger behaviour unchanged.
    /// </summary>
    internal class AnalogWithTriggerInputViewModel : InputViewModel
    {

        public AnalogWithTriggerInputViewModel(string name)
            : base(name)
        { }


        public override bool trigger { get { return base.trigger; } set { base.trigger = value; } }
    }




    internal class AnalogOutputViewModel : OutputViewModel
    {

        public AnalogOutputViewModel(string name)
            : base(name)
        { }

        public override void updatePropertyEditorWhenSelected()
        {
            // time_gap applies only to the two time-based send modes, and change_percentage only
            // to the two percentage-based ones; with Change_and_Fixed_interval both rows are
            // shown.
            BrowsableAttribute browsable = TypeDescriptor.GetProperties(this)["time_gap"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            // For example, in Fixed_interval mode time_gap is shown and change_percentage is
            // hidden. In Change mode it is the other way round.
            browsable.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsable, (this.refCoreConnector as AnalogOutputConnector).send_mode == AnalogOutputSendType.Fixed_interval || (this.refCoreConnector as AnalogOutputConnector).send_mode == AnalogOutputSendType.Change_and_Fixed_interval);
            browsable = TypeDescriptor.GetProperties(this)["change_percentage"].Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;
            browsable.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(browsable, (this.refCoreConnector as AnalogOutputConnector).send_mode == AnalogOutputSendType.Change || (this.refCoreConnector as AnalogOutputConnector).send_mode == AnalogOutputSendType.Change_and_Fixed_interval);

            ParentNode.property_grid_refresh();
        }






        /// <summary>
        /// The enum is converted by its numeric value in both directions, so
        /// SysLogValueStoreTrigger and AnalogOutputSendType must use matching numbers.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(60)]
        public SysLogValueStoreTrigger send_mode{ 
            get {return (SysLogValueStoreTrigger)(refCoreConnector as AnalogOutputConnector).send_mode;}
            set
            {
                AnalogOutputSendType val = (AnalogOutputSendType)value;
                if ((refCoreConnector as AnalogOutputConnector).send_mode != val) ParentNode.node_edited();
                (refCoreConnector as AnalogOutputConnector).send_mode = val;
                // Calling this after the write makes time_gap and change_percentage appear or
                // disappear as soon as the mode changes.
                updatePropertyEditorWhenSelected();
            }
        }


        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(MyTimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(62)]
        public TimeSpan time_gap
        {
            get
            {
                return (refCoreConnector as AnalogOutputConnector).time_gap;
            }
            set
            {
                // The comparison uses TotalSeconds, so two spans with the same total length count
                // as equal and do not mark the node edited.
                if ((refCoreConnector as AnalogOutputConnector).time_gap.TotalSeconds != value.TotalSeconds) ParentNode.node_edited();
                (refCoreConnector as AnalogOutputConnector).time_gap = value;
            }
        }


        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [PropertyOrder(65)]
        public double change_percentage
        {
            get
            {
                return (refCoreConnector as AnalogOutputConnector).change_percentage;
            }
            set
            {
                // This is an exact double comparison: 5.0 followed by 5.0 causes no edit, but any
                // tiny difference marks the node as edited.
                if ((refCoreConnector as AnalogOutputConnector).change_percentage != value) ParentNode.node_edited();
                (refCoreConnector as AnalogOutputConnector).change_percentage = value;
            }
        }
    }




    /// <summary>
    /// Generic outputs expose only their send mode.
    /// </summary>
    internal class GenericOutputViewModel : OutputViewModel
    {
        public GenericOutputViewModel(string name)
            : base(name)
        { }



        /// <summary>
        /// The value is cast by number between SysLogicSendType and LogicOutputSendType. Unlike the
        /// analog send_mode, changing it does not refresh any other rows.
        /// </summary>
        [IsCustomPropertyAttribute(true)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(21)]
        public SysLogicSendType out_send_mode { get { return (SysLogicSendType)(refCoreConnector as GenericOutputConnector).out_send_mode; } set { LogicOutputSendType val = (LogicOutputSendType)value; if ((refCoreConnector as GenericOutputConnector).out_send_mode != val) ParentNode.node_edited(); (refCoreConnector as GenericOutputConnector).out_send_mode = val; } }



    }
}
