/*
 * Holds one alarm type's settings: an on/off flag and the list of smartplate drivers enabled for
 * it, which starts empty.
 */
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class AlarmSettings
    {
        public SmartplateAlarmsEnum type { get; set; }
        public bool enabled { get; set; }
        public List<string> enabledSmartplateDrivers { get; set; } = new List<string>();
        public AlarmSettings(SmartplateAlarmsEnum type) {
            this.type = type;
        }
    }
}
