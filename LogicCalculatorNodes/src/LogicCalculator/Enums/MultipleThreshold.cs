/*
 * Option enums for multi-threshold blocks: order, output mode, filter bounds and analog
 * aggregation.
 */
namespace LogicCalculator
{
    public enum MultiThresholdDirection { ascending, descending }

    public enum MultiThresholdOutputMode { single, multi }

    public enum ThresholdFilterType { min_max, min, max }

    public enum AnalogFilterComputation { avg, min, max }
}
