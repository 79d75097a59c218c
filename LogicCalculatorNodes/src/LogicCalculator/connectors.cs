/*
 * Defines the ports that carry values between the nodes of a logic calculation graph and that load
 * and save their settings as XML attributes. Writing an output connector's data stores the value,
 * tells its view model through reflection, then writes the value into every connected input
 * connector. Each typed input converts the value with DataContainer.convertDataToType, caches it
 * and usually calls its parent node's conn_dataChanged, so one write can cascade through the
 * graph. Output subclasses can hold a write back by send mode (change, interval, percentage), and
 * logic inputs apply inversion and a trigger rule before waking their node. Each InitWithXml and
 * saveXmlNode override calls the base first, so attributes accumulate along the inheritance chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LogicCalculator.Core;
using System.Globalization;
using LogicCalculator.Utils;
using MibeRa.Calculator.Parser;
using System.Reflection;

namespace LogicCalculator
{
    public class Connector
    {
        public string label;
        /// <summary>
        /// Defaults to 0, and it becomes 0 again if the index attribute is present but not an
        /// integer.
        /// </summary>
        public int index;

        /// <summary>
        /// Shared backing field for subclasses; some of them write it directly to set a value
        /// without the notifications that the setters send.
        /// </summary>
        internal object _data;
        /// <summary>
        /// The base setter stores the value without conversion and tells the view model. It neither
        /// notifies parentNode nor propagates; subclasses add that.
        /// </summary>
        public virtual object data { get {
                return _data;
            } set {
                Console.WriteLine("Received new data - base connector");
                _data = value;
                announceNewValueToViewModel();
            } }

        /// <summary>
        /// Input setters skip the node notification while this is null, so a connector can receive
        /// values before it is attached to a node.
        /// </summary>
        public GenericNode parentNode;

        /// <summary>
        /// Any object will do; it is reached only by reflection, so it needs no shared interface.
        /// </summary>
        public object viewModelRef;

        public Connector()
        { }

        /// <summary>
        /// Goes through the virtual data setter, so a subclass's conversion, inversion, send-mode
        /// filtering and propagation also apply to a forced value.
        /// </summary>
        public virtual void forceDataFromSym(Object new_data)
        {
            data = new_data;
        }

        public virtual void announceNewValueToViewModel()
        {
            if (viewModelRef != null)
            {
                // Looks up a public method named ConnectorValueUpdated on the runtime type and
                // calls it with no arguments. When the reference is null or has no such method,
                // nothing happens, so the calculation runs without a UI.
                MethodInfo mi = viewModelRef.GetType().GetMethod("ConnectorValueUpdated");
                if (mi != null)
                {
                    mi.Invoke(viewModelRef, null);
                }
            }
        }

        public virtual void InitWithXml(XmlNode XmlCfg)
        {
            XmlAttribute attr = XmlCfg.Attributes["label"];
            if (attr != null)
                label = attr.Value;
            // int.TryParse writes 0 into index when the text is not an integer, so a malformed
            // attribute resets the index to 0 rather than keeping an earlier value.
            attr = XmlCfg.Attributes["index"];
            if (attr != null)
                int.TryParse(attr.Value, out this.index);
        }

        /// <summary>
        /// Writes the two attributes that InitWithXml reads, so a save followed by a load keeps the
        /// label and index.
        /// </summary>
        public virtual void saveXmlNode(ref XmlElement XmlCfg)
        {
            XmlCfg.SetAttribute("label", label);
            XmlCfg.SetAttribute("index", index.ToString());
        }
    }

    /// <summary>
    /// Adds a trigger_input flag, which starts true, and an expected data type.
    /// </summary>
    public class InputConnector : Connector
    {
        internal bool _trigger_input = true;
        public virtual bool trigger_input
        {
            get { return _trigger_input; }
            set { _trigger_input = value; }
        }

        /// <summary>
        /// DynamicInputConnector uses this as its conversion target; the other inputs here convert
        /// to a fixed type.
        /// </summary>
        public System.Type dataType;

        public InputConnector()
        { }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            // Only the exact strings 1 or True (the output of bool.ToString) switch the flag on;
            // any other present value, including lowercase true, switches it off. A missing
            // attribute keeps the default true.
            XmlAttribute attr = XmlCfg.Attributes["trigger_input"];
            if (attr != null)
                _trigger_input = attr.Value == "1" || attr.Value == true.ToString();
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("trigger_input", _trigger_input ? "1" : "0");
        }
    }

    /// <summary>
    /// Fans one value out to every InputConnector in connectedPorts; writing data is what starts
    /// the propagation.
    /// </summary>
    public class OutputConnector : Connector
    {
        /// <summary>
        /// Created empty in the constructor so propagateData can loop before any link exists; a
        /// port added twice receives each value twice.
        /// </summary>
        public List<InputConnector> connectedPorts;

        /// <summary>
        /// While this is null, values pass through without conversion.
        /// </summary>
        public System.Type dataType = null;

        public OutputConnector()
        {
            connectedPorts = new List<InputConnector>();
        }

        /// <summary>
        /// Assigns the current value to each connected input. That runs the input's own conversion
        /// and node notification, so control moves into the downstream nodes before the loop
        /// reaches the next port.
        /// </summary>
        public virtual void propagateData()
        {
            foreach (InputConnector conn in connectedPorts)
            {
                // Each target has its own try, so a failure at one input is logged and the
                // remaining inputs still receive the value.
                try
                {
                    conn.data = data;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception propagating data : " + e.Message);
                    Console.WriteLine("--> Value: " + data.ToString());
                    Console.WriteLine("--> Node: " + parentNode.label + " - connected: " + conn.label);
                    Console.WriteLine("--> Dest: " + conn.parentNode.label);

                    Console.WriteLine("--> SourceDatatype: " + data.GetType().ToString());
                    Console.WriteLine("--> DestType: " + (conn.parentNode.GetType())?.ToString());
                    Console.WriteLine("--> DestInputType: " + conn.GetType().ToString());
                }
            }
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // Converts to dataType when one is set, stores the value, tells the view model,
                // then propagates. The view model therefore sees the value before downstream nodes
                // recompute.
                if (dataType != null)
                {
                    _data = DataContainer.convertDataToType(value, dataType);
                }
                else
                    _data = value;

                announceNewValueToViewModel();
                this.propagateData();
            }
        }
    }

    /// <summary>
    /// An output with a send mode: it forwards either every write or only writes that differ from
    /// the stored value.
    /// </summary>
    public class GenericOutputConnector : OutputConnector
    {
        /// <summary>
        /// By default every incoming write is forwarded; XML stores the enum as its integer value.
        /// </summary>
        public LogicOutputSendType out_send_mode = LogicOutputSendType.on_input_telegram;
        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            // int.Parse throws on a non-numeric attribute, unlike the TryParse used for index.
            XmlAttribute attr = XmlCfg.Attributes["out_send_mode"];
            if(attr != null)
                out_send_mode = (LogicOutputSendType)int.Parse(attr.Value);
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("out_send_mode", ((int)out_send_mode).ToString());
        }

        public GenericOutputConnector() : base()
        {

        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // The first value is always forwarded, whatever the mode.
                if (_data == null)
                {
                    base.data = value;
                }
                else
                {
                    if (out_send_mode == LogicOutputSendType.on_input_telegram)
                    {
                        base.data = value;
                    }
                    else
                    {
                        // In the other modes the new value is compared with the stored one by
                        // Equals, so writing 5 after 5 is dropped while 5 then 6 is forwarded. The
                        // stored value is the one after any conversion to dataType.
                        if (_data != null && !_data.Equals(value))
                        {
                            base.data = value;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Numeric input: each write is converted to double, cached in _convertedValue and stored as
    /// the boxed double.
    /// </summary>
    public class AnalogInputConnector : InputConnector
    {

        internal double _convertedValue;


        public AnalogInputConnector() : base()
        {
        }

        /// <summary>
        /// Only the getter is overridden; writes still use the inherited setter.
        /// </summary>
        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // The connector itself calls the parent node on every write; it does not check
                // trigger_input here.
                double new_conv = (double)DataContainer.convertDataToType(value, typeof(double));
                _convertedValue = new_conv;
                _data = new_conv;
                announceNewValueToViewModel();
                if (this.parentNode != null)
                    this.parentNode.conn_dataChanged(this);
            }
        }

        /// <summary>
        /// Setting this changes only the cached double and not data, so the two can differ until
        /// the next write.
        /// </summary>
        public virtual double convertedValue
        {
            get
            {
                return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }

    }

    public class AnalogInputConnectorWithTrigger : AnalogInputConnector
    {
        public AnalogInputConnectorWithTrigger()
        { }

        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
            set
            {
                _trigger_input = value;
            }
        }
    }

    /// <summary>
    /// A numeric input that reports default_value until its first value arrives.
    /// </summary>
    public class AnalogInputConnectorWithTriggerWithDefault : AnalogInputConnector
    {
        public double default_value;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            // Parsed with the invariant culture, so the decimal separator is a dot whatever the
            // machine locale. An unparsable value gives 0, and an empty one keeps the current
            // value.
            XmlAttribute attr = XmlCfg.Attributes["default_value"];
            if (attr != null)
            {
                String value = attr.Value;
                if (!String.IsNullOrEmpty(value))
                    if (!double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out default_value))
                        default_value = 0;
            }
        }
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            // Also marks the element with is_selector set to 1, which this class's loader does not
            // read.
            XmlCfg.SetAttribute("is_selector", 1.ToString());
            XmlCfg.SetAttribute("default_value", default_value.ToString(CultureInfo.InvariantCulture));
        }
        public AnalogInputConnectorWithTriggerWithDefault()
        { }

        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
            set
            {
                _trigger_input = value;
            }
        }

        public override double convertedValue
        {
            get
            {
                // _data stays null until the data setter first runs, so the default covers the
                // time before any input arrives; after that the last converted value is returned.
                if (_data == null)
                    return default_value;
                else
                    return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }
    }

    public class AnalogInputConnectorSelector : AnalogInputConnectorWithTriggerWithDefault
    {
        /// <summary>
        /// True only for the exact string 1; an absent or empty attribute keeps the current value.
        /// </summary>
        public bool send_always;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attr = XmlCfg.Attributes["send_always"];
            if (attr != null)
            {
                String value = attr.Value;
                if (!String.IsNullOrEmpty(value))
                    send_always = value == 1.ToString();
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("send_always", send_always ? "1" : "0");
        }
    }

    /// <summary>
    /// Same pattern as the analog input, with DateTime as the target type and the cached value.
    /// </summary>
    public class DateInputConnector : InputConnector
    {
        internal DateTime _convertedValue;

        public DateInputConnector() : base()
        {        
        }

        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                DateTime new_conv = (DateTime)DataContainer.convertDataToType(value, typeof(DateTime));
                _convertedValue = new_conv;
                _data = _convertedValue;
                announceNewValueToViewModel();
                if (this.parentNode != null)
                    this.parentNode.conn_dataChanged(this);
            }
        }

        /// <summary>
        /// Setting this changes only the cached DateTime, not data.
        /// </summary>
        public virtual DateTime convertedValue
        {
            get
            {
                return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }

    }

    /// <summary>
    /// Same pattern as the analog input, with TimeSpan as the target type and the cached value.
    /// </summary>
    public class TimeInputConnector : InputConnector
    {
        internal TimeSpan _convertedValue;

        public TimeInputConnector() : base()
        {
        }

        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                TimeSpan new_conv = (TimeSpan)DataContainer.convertDataToType(value, typeof(TimeSpan));
                _convertedValue = new_conv;
                _data = _convertedValue;
                announceNewValueToViewModel();
                if (this.parentNode != null)
                    this.parentNode.conn_dataChanged(this);
            }
        }

        public virtual TimeSpan convertedValue
        {
            get
            {
                return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }

    }

    /// <summary>
    /// Same pattern as the analog input, with double[] as the target type and the cached value.
    /// </summary>
    public class ArrayDoubleInputConnector : InputConnector
    {
        internal double[] _convertedValue;

        public ArrayDoubleInputConnector() : base()
        {
        }

        public override bool trigger_input
        {
            get
            {
                return _trigger_input;
            }
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                double[] new_conv = (double[])DataContainer.convertDataToType(value, typeof(double[]));
                _convertedValue = new_conv;
                _data = _convertedValue;
                announceNewValueToViewModel();
                if (this.parentNode != null)
                    this.parentNode.conn_dataChanged(this);
            }
        }

        public virtual double[] convertedValue
        {
            get
            {
                return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }

    }

    public class LogicInputConnector : InputConnector
    {

        /// <summary>
        /// Holds the last value after inversion. It starts false, so an OnChange input whose first
        /// value is false does not fire.
        /// </summary>
        private bool _convertedValue;


        /// <summary>
        /// the trigger would be already computed in the setter of data property, BUT it is necessary to retain
        /// if the condition is satisfied during the transmission. This is necessary because when a gate (ad example an "or")
        /// receives a 0 that would not give reason to recompute it, BUT it must be done because we want to capture
        /// the "on and off events", and not only the steady states.
        /// On the other side we must not send recompute gate if there is no reason to.
        /// For example:
        /// 1) or inputs --> 0,0 --> 0
        /// 2) 0,1 --> 1
        /// 3) no reason to recompute because condition is not satisfied.
        /// 4) 0,0 and then we need to recompute and send TRUE == NO MORE TRUE!!! --> the event would be missed if no
        /// boolean flag shows that actually the condition was satisfied previously
        /// </summary>
        public bool triggerConditionSatisfied;

        /// <summary>
        /// Applied in the setter before the trigger check, so the trigger rules and the stored
        /// value both see the inverted bit.
        /// </summary>
        public bool inverted;

        /// <summary>
        /// There are multiple ways of triggering a Logic param:
        /// - only on 0
        /// - only on 1
        /// - on change
        /// - always
        /// The trigger_input is then checked for the first byte of the telegram
        /// </summary>
        public LogicInputTriggerType triggerType;

        public LogicInputConnector() : base()
        { }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attr = XmlCfg.Attributes["inverted"];
            if (attr != null)
                inverted = (attr.Value == 1.ToString() || attr.Value == true.ToString());
            // int.Parse throws on a non-numeric trigger_type; a missing attribute keeps the
            // current type.
            attr = XmlCfg.Attributes["trigger_type"];
            if (attr != null)
            {
                this.triggerType = (LogicInputTriggerType)int.Parse(attr.Value);
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("inverted", inverted ? "1" : "0");
            XmlCfg.SetAttribute("trigger_type", ((int)triggerType).ToString());
        }

        /// <summary>
        /// Decides whether this write should wake the parent node. A disabled input never fires,
        /// and Always fires on each write. OnChange compares with the stored value, which must not
        /// hold the new one yet. Only0 and Only1 test the new value after inversion, so an inverted
        /// Only1 input receiving a raw false fires. Enum values not listed also fire.
        /// </summary>
        private bool checkTriggerCondition(bool new_val)
        {
            if (!this.trigger_input)
            {
                return false;
            }
            switch (this.triggerType)
            {
                case LogicInputTriggerType.Always:
                    {
                        return true;
                    }
                case LogicInputTriggerType.OnChange:
                    {
                        // With inversion, the stored value is inverted as well, so a difference
                        // between the stored value and the inverted new value means the raw input
                        // changed.
                        if (this._convertedValue != new_val)
                            return true;
                        break;
                    }
                case LogicInputTriggerType.Only0:
                    {
                        return new_val == false;
                    }
                case LogicInputTriggerType.Only1:
                    {
                        return new_val == true;
                    }
                default:
                    {
                        return true;
                    }
            }
            // Reached only by an OnChange write equal to the stored value.
            return false;
        }

        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                bool conv_val = (bool)DataContainer.convertDataToType(value, typeof(bool));
                if (inverted)
                    conv_val = !conv_val;
                // The check runs before _convertedValue is overwritten; with the order swapped,
                // OnChange would always compare a value with itself and never fire.
                this.triggerConditionSatisfied = checkTriggerCondition(conv_val);
                this._convertedValue = conv_val;
                _data = conv_val;
                // Unlike the analog inputs, this input calls the node only when its rule fires,
                // and does so before telling the view model.
                if (this.triggerConditionSatisfied && parentNode != null)
                {
                    this.parentNode.conn_dataChanged(this);
                }
                announceNewValueToViewModel();
            }
        }

        /// <summary>
        /// Setting this moves the baseline that OnChange compares against, without notifying
        /// anyone.
        /// </summary>
        public bool convertedValue
        {
            get
            {
                return _convertedValue;
            }
            set
            {
                _convertedValue = value;
            }
        }
    }

    public class DynamicInputConnector : InputConnector
    {
        /// <summary>
        /// Hides the inherited _data; this class's getter and setter use only this field.
        /// </summary>
        private object _data;
        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // Converts to the dataType field inherited from InputConnector, then notifies the
                // node before the view model.
                _data = DataContainer.convertDataToType(value, this.dataType);
                if (parentNode != null)
                {
                    this.parentNode.conn_dataChanged(this);
                }

                announceNewValueToViewModel();
            }
        }

        public override bool trigger_input
        {
            get
            {
                return base.trigger_input;
            }
            set
            {
                base.trigger_input = value;
            }
        }

        public override void announceNewValueToViewModel()
        {
            base.announceNewValueToViewModel();
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
        }

        public DynamicInputConnector() : base()
        {

        }
    }

    public class LogicOutputConnector : GenericOutputConnector
    {
        public bool lastValue;

        public bool inverted;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attr = XmlCfg.Attributes["inverted"];
            if (attr != null)
                inverted = (attr.Value == 1.ToString() || attr.Value == true.ToString());
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("inverted", inverted ? "1" : "0");
        }

        /// <summary>
        /// It should contain a boolean, but it is unknown. In fact, for example the "OR" gate connects all of its input
        /// to one single output, so it cannot be typed. It's a dynamic output. 
        /// </summary>
        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // Converts to bool and applies inversion before any send-mode check, so every
                // comparison uses the inverted value.
                var _newdata = (bool)DataContainer.convertDataToType(value, typeof(bool) );
                if (inverted)
                    _newdata = !_newdata;

                if (out_send_mode == LogicOutputSendType.on_input_telegram)
                {
                    base.data = _newdata;
                    // It's not necessary to call "propagateData" here, because it is already called in the 
                    // object "data" of the base class (overridden through "base.data =").
                    // If it is called here too, a loop is created.
                }
                else
                {
                    // The first write always goes out. Later writes go out only when the inverted
                    // bool differs from the stored one, so stored true followed by new true is
                    // dropped.
                    if (_data == null)
                    {
                        base.data = _newdata;
                    }
                    else
                    {
                        if ((bool)_data != _newdata)
                        {
                            base.data = _newdata;
                        }
                    }
                }
            }
        }

        public override void forceDataFromSym(object new_data)
        {
            data = new_data;
        }
    }

    public class GateConnector : LogicInputConnector
    {
        public bool force_out;

        public bool recalculate_node;

        /// <summary>
        /// A gate input fires on each write and asks for recalculation by default.
        /// </summary>
        public GateConnector() : base()
        {
            this._trigger_input = true;
            this.triggerType = LogicInputTriggerType.Always;
            this.recalculate_node = true;
        }

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            // Forces the input active after the base has read the XML, so a stored trigger_input
            // of 0 has no effect on a gate. A trigger_type from the XML still replaces the Always
            // set in the constructor.
            this.trigger_input = true;
            // Seeds the stored value with what a raw false becomes after inversion. The fields are
            // written directly, so loading notifies neither the node nor the view model.
            if (this.inverted)
            {
                this._data = true;
                this.convertedValue = true;
            }
            else
            {
                this._data = false;
                this.convertedValue = false;
            }

            // Accepts 1 or true in any letter case; a missing attribute resets the flag to false.
            XmlAttribute attr = XmlCfg.Attributes["force_out"];
            if (attr != null)
            {
                force_out = (attr.Value == 1.ToString() || attr.Value.ToLower() == "true");
            }
            else
                force_out = false;

            // Unlike force_out, a missing attribute keeps the true set in the constructor.
            attr = XmlCfg.Attributes["recalculate_node"];
            if (attr != null)
            {
                recalculate_node = (attr.Value == 1.ToString() || attr.Value.ToLower() == "true");
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("force_out", force_out ? "1" : "0");
            XmlCfg.SetAttribute("recalculate_node", recalculate_node ? "1" : "0");
        }


    }

    /// <summary>
    /// an optional constriant can be added to the connector: we want that new values are send
    /// out only if a time gap passed from last transmission, or if a certain percntage
    /// difference from last value is calculated.
    /// For this purpose we add three fields: time gap, percentage, and boolean flag that 
    /// column with of this two conditions ("and"/"or")
    /// </summary>
    public class AnalogOutputConnector : OutputConnector
    {
        /// <summary>
        /// Chooses between sending every value, sending on a percentage change, sending at a fixed
        /// interval, or the interval with a change override. XML stores it as its integer value.
        /// </summary>
        public AnalogOutputSendType send_mode = AnalogOutputSendType.On_new_value;

        /// <summary>
        /// Loaded as whole seconds; it defaults to 5 seconds when the attribute is absent.
        /// </summary>
        public TimeSpan time_gap;

        /// <summary>
        /// percentage difference from value that change since last transmit
        /// </summary>
        public double change_percentage;

        /// <summary>
        /// DateTime of last transmission -- serve for time gap and percentage calculations
        /// </summary>
        public DateTime last_time;


        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            XmlAttribute attr = XmlCfg.Attributes["send_mode"];
            if (attr != null)
                send_mode = (AnalogOutputSendType)int.Parse(attr.Value);
            else
                send_mode = AnalogOutputSendType.On_new_value;

            attr = XmlCfg.Attributes["time_gap"];
            if (attr != null)
                time_gap = TimeSpan.FromSeconds(long.Parse(attr.Value));
            else
                time_gap = new TimeSpan(0, 0, 5);

            // The default is 10 percent. It is assigned again on failure because a failed TryParse
            // sets the out variable to 0.
            change_percentage = 10;
            attr = XmlCfg.Attributes["change_perc"];
            if (attr != null)
            {
                String value = attr.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Commas become the invariant dot, so 12,5 and 12.5 both load as 12.5.
                    value = value.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    if (!double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out change_percentage))
                        change_percentage = 10;
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("send_mode", ((int)send_mode).ToString());
            // Saved as total seconds in the invariant culture; the loader reads it back with
            // long.Parse.
            XmlCfg.SetAttribute("time_gap", time_gap.TotalSeconds.ToString(CultureInfo.InvariantCulture));
            XmlCfg.SetAttribute("change_perc", change_percentage.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// It should contain a double. Otherwise is nullified.
        /// </summary>
        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // A null clears the stored value without notifying or propagating, so the next
                // number counts as a first value and is sent.
                if (value == null)
                {
                    _data = null;
                    return;
                }
                else if (value.ToString().Contains(";"))
                {
                    // Text that contains a semicolon is treated as a double array and sent at
                    // once, whatever the send mode.
                    double[] newdata_arr = (double[])DataContainer.convertDataToType(value, typeof(double[]));
                    base.data = newdata_arr;
                    return;
                }
                else if (value is DateTime || value.ToString().Contains("/"))
                {
                    // A DateTime, or any text with a slash, is sent as a date whatever the send
                    // mode. This test comes before the colon test, so text containing both ends up
                    // here.
                    DateTime newdata_datetime = (DateTime)DataContainer.convertDataToType(value, typeof(DateTime));
                    base.data = newdata_datetime;
                    return;
                }
                else if (value.ToString().Contains(":"))
                {
                    // Remaining text with a colon, such as 12:30, becomes a TimeSpan.
                    TimeSpan newdata_timespan = (TimeSpan)DataContainer.convertDataToType(value, typeof(TimeSpan));
                    base.data = newdata_timespan;
                    return;
                }
                else
                {
                    // A double[] is forwarded here as it is, and the numeric handling below is
                    // skipped for arrays.
                    if (value.GetType() == typeof(double[]))
                    {
                        // The ToString of a double[] is its type name, which contains none of the
                        // three separators, so arrays arrive here rather than in the semicolon
                        // branch.
                        base.data = value;
                        return;
                    }

                    var _newdata = (double)DataContainer.convertDataToType(value, typeof(double));

                    /// if no value sent --> always send once
                    if (_data == null)
                    {
                        base.data = _newdata;
                        // Starts the interval clock from the first value sent.
                        last_time = TimeConf.NowExt();
                    }
                    else
                    {
                        // this.data returns the last value actually sent, because held-back writes
                        // never reach base.data; the baseline therefore moves only when a value is
                        // sent.
                        var compare_value = (double)(this.data);
                        switch (send_mode)
                        {
                            case AnalogOutputSendType.On_new_value:
                                {
                                    base.data = _newdata;
                                    break;
                                }
                            case AnalogOutputSendType.Change:
                                {
                                    // Relative change in percent of the last value sent. From 20
                                    // to 23 gives |3/20|*100 = 15, which is sent at the default of
                                    // 10; from 20 to 21 gives 5 and is held back.
                                    if ((Math.Abs((_newdata - compare_value) / compare_value) * 100) >= change_percentage)
                                    {
                                        base.data = _newdata;
                                    }
                                    break;
                                }
                            case AnalogOutputSendType.Fixed_interval:
                                {
                                    DateTime nowtime = TimeConf.NowExt();
                                    // Values that arrive within time_gap of the last timed send
                                    // are dropped, not queued. With a 5-second gap, a value 3
                                    // seconds later is lost, and the next value after 5 seconds
                                    // goes out.
                                    if (nowtime - last_time >= time_gap)
                                    {
                                        last_time = nowtime;
                                        base.data = _newdata;
                                    }
                                    break;
                                }
                            case AnalogOutputSendType.Change_and_Fixed_interval:
                                {
                                    DateTime nowtime = TimeConf.NowExt();
                                    if (nowtime - last_time >= time_gap)
                                    {
                                        last_time = nowtime;
                                        base.data = _newdata;
                                    }
                                    else
                                    {
                                        // A send triggered by the percentage here does not move
                                        // last_time, so the interval keeps counting from the last
                                        // timed send.
                                        if ((Math.Abs((_newdata - compare_value) / compare_value) * 100) >= change_percentage)
                                        {
                                            base.data = _newdata;
                                        }
                                    }
                                    break;
                                }
                            // Values in modes not listed are dropped.
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// input connector with constant load
    /// </summary>
    public class LinearInputConnector : AnalogInputConnector
    {
        /// <summary>
        /// Reset to 1 at each load. It stays 1 when the attribute is missing or empty, and a failed
        /// parse restores 1.
        /// </summary>
        public double load = 1;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            load = 1;
            XmlAttribute attr = XmlCfg.Attributes["load"];
            if (attr != null)
            {
                String value = attr.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Commas become dots before parsing, as for change_perc.
                    value = value.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                    if (!double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out load))
                        load = 1;
                }
            }
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("load", load.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class ExpressionInputConnector : InputConnector
    {
        public override object data
        {
            get
            {
                return _data;
            }
            set
            {
                // Each value is kept as its string form; the node is notified before the view
                // model.
                String str_value = value.ToString();
                _data = str_value;
                if (this.parentNode != null)
                    this.parentNode.conn_dataChanged(this);
                announceNewValueToViewModel();
            }
        }

        public DataExchanger dataExchanger;
    }

    public class CommandInputConnector : InputConnector
    {
        public String parameter_key;
        public bool is_input;
        public String fixed_value;

        public override void InitWithXml(XmlNode XmlCfg)
        {
            base.InitWithXml(XmlCfg);
            // is_input accepts 1 or True. It must be read first, because fixed_value is loaded
            // only for non-input connectors.
            XmlAttribute attr = XmlCfg.Attributes["is_input"];
            if (attr != null)
                is_input = (attr.Value == 1.ToString() || attr.Value == true.ToString());
            if (!is_input)
            {
                attr = XmlCfg.Attributes["fixed_value"];
                if (attr != null)
                    this.fixed_value = attr.Value;
            }
            attr = XmlCfg.Attributes["parameter_key"];
            // A key that is empty or a single space is ignored, and any key set earlier is kept.
            if (attr != null)
                if (!string.IsNullOrEmpty(attr.Value) && attr.Value != " ")
                    this.parameter_key = attr.Value;
        }

        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            XmlCfg.SetAttribute("is_input", is_input ? 1.ToString() : 0.ToString());
            // fixed_value is written only for a non-input connector with a non-empty value, which
            // mirrors the load.
            if (!is_input
                && !String.IsNullOrEmpty(this.fixed_value))
                XmlCfg.SetAttribute("fixed_value", this.fixed_value.ToString());
            if (!string.IsNullOrEmpty(this.parameter_key) && this.parameter_key != " ")
                XmlCfg.SetAttribute("parameter_key", this.parameter_key);
        }

        public override object data 
        {
            get
            {
                /// in the output side, the own value is the fixed value
                if (!is_input)
                    return fixed_value;
                else
                    return _data;
            }
            set
            {
                // Writes to a non-input connector are discarded without any notification.
                if (is_input)
                {
                    // Booleans are stored as the integers 0 and 1, so downstream code sees a
                    // number rather than a bool.
                    if (value.GetType() == typeof(bool))
                        _data = ((bool)value) == false ? 0 : 1;
                    else
                        _data = value;
                    if (this.parentNode != null)
                        this.parentNode.conn_dataChanged(this);
                    announceNewValueToViewModel();
                }
            }
        }
    }

    /// <summary>
    /// A logic input whose trigger_input always reads true, so checkTriggerCondition never rejects
    /// a write as disabled; the trigger type still applies.
    /// </summary>
    public class CommandTriggerConnector : LogicInputConnector
    {
        public override void saveXmlNode(ref XmlElement XmlCfg)
        {
            base.saveXmlNode(ref XmlCfg);
            // Marks the saved element with is_trigger_input set to 1, which this class's loader
            // does not read.
            XmlCfg.SetAttribute("is_trigger_input", 1.ToString());
        }

        public override bool trigger_input
        {
            get
            {
                return true;
            }
        }
    }
}
