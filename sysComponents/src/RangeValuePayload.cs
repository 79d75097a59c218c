/*
 * RangeValuePayload adds an integer rangeValue to a directive payload; SupportedRange describes
 * allowed minimum, maximum and decimal precision.
 */
using Newtonsoft.Json;
using sysComponents;

namespace sysComponents
{
    public class RangeValuePayload : Alexa.JsonObjects.DirectivePayload
    {
        public int rangeValue { get; set; }
    }

    public class SupportedRange
    {
        public SupportedRange() { }
        public int minimumValue { get; set; }
        public int maximumValue { get; set; }
        public decimal precision { get; set; }
    }
}
