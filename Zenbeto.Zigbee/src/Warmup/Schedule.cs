/*
 * Holds a timer thumbprint and a hash, with no JSON key attributes on either.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Warmup
{
    public class Schedule
    {
        public string TimerThumbprint { get; set; }
        public string Hash { get; set; }
    }
}
