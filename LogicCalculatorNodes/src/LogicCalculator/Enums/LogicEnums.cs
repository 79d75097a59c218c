namespace LogicCalculator
{
    /// <summary>
    /// Bus value type of a block's port. The numbers follow the gateway's value types, so members
    /// must keep their order.
    /// </summary>
    public enum LogicKNXValueType
    {
        bit,
        Int_1byte,
        Int_2byte,
        Int_4byte,
        UInt_1byte,
        UInt_2byte,
        UInt_4byte,
        float_2byte,
        float_4byte,
        metervalue,
        longint,
        time,
        date,
        bits_4,
        string14,
        UInt_6bytes,
        setpoint_dpt275_100
    }

    /// <summary>
    /// When a logic output forwards a value: only on a changed result, or on every input.
    /// </summary>
    public enum LogicOutputSendType { on_out_change, on_input_telegram }

    /// <summary>
    /// Which received values of a logic input notify its block.
    /// </summary>
    public enum LogicInputTriggerType { Always, Only1, Only0, OnChange }

    /// <summary>
    /// The digits give the action for input 1, then for input 0.
    /// </summary>
    public enum LogicFilterType
    {
        _1pass0stop,
        _1stop0pass,
        pass_all,
        _1stop0disable,
        _1stop0send1,
        _1send00stop,
        _1send00send1,
        _1toggle0stop,
        _1stop0toggle,
        _1toggle0toggle
    }

    public enum LogicFilterDelayType { no_use, use_if1, use_if0, use_always }

    /// <summary>
    /// Output value of an input block when execution starts.
    /// </summary>
    public enum LogicStartValue { Read, Wait, Val0, Val1 }

    /// <summary>
    /// When an analog output sends a new value.
    /// </summary>
    public enum AnalogOutputSendType { Fixed_interval, Change, Change_and_Fixed_interval, On_new_value }

    /// <summary>
    /// A command block sends on its trigger bit, or on any change of its inputs.
    /// </summary>
    public enum CommandTriggerPolicy { Trigger_bit, Trigger_on_all_inputs }

    /// <summary>
    /// A command carried by a packet; the result tells whether it was carried out.
    /// </summary>
    public delegate bool GenericActionDel(byte[] content);
}
