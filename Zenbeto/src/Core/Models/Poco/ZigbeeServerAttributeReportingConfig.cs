/*
 * Holds one attribute reporting setup: data type, interval range and reportable change.
 */
using System;

namespace Zenbeto.Core.Models.Poco
{
    public class ZigbeeServerAttributeReportingConfig
    {
        public byte Type;
        public ushort MinInterval;
        public ushort MaxInterval;
        public object ReportableChange;

        public override string ToString()
        {
            // For example, Type 10, intervals 1 and 300, and change 5 give "[type=0x0A;
            // period=1-300 s; delta=5]".
            return string.Format("[type=0x{0:X2}; period={1}-{2} s; delta={3}]", Type, MinInterval, MaxInterval, ReportableChange);
        }
    }
}
