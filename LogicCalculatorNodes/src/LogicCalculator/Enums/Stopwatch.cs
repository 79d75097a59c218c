namespace LogicCalculator
{
    /// <summary>
    /// Leading underscores keep these member names apart from keywords.
    /// </summary>
    public enum StopwatchTriggerPolicy { _switch, _toggle }

    /// <summary>
    /// Unit for stopwatch time values, from smallest to largest; undefined is the editor's
    /// "no unit" choice, which the block editors never store.
    /// </summary>
    public enum TimeUomType { milliseconds, seconds, minutes, hours, undefined }
}
