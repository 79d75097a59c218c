/*
 * Groups a sensor's id with its channel configurations and renders them as one text block.
 */
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class SensorSettings
    {
        #region public methods

        public string Id { get; set; }
        public List<SensorConfiguration> SensorConfigurations { get; set; }

        public override string ToString()
        {
            var sensorConfigString = "";
            foreach(var sensorChannel  in SensorConfigurations)
            {
                
                // Only SingleChannelConfiguration and MultipleChannelConfiguration entries add
                // their own text; any other subtype adds nothing but still gets the closing
                // "\n}\n". The header's count includes every entry.
                sensorConfigString += sensorChannel as SingleChannelConfiguration != null ? "\n" + string.Format("{0}", sensorChannel as SingleChannelConfiguration) :
                                      sensorChannel as MultipleChannelConfiguration != null ? "\n" + string.Format("{0}", sensorChannel as MultipleChannelConfiguration) : "";
                sensorConfigString += "\n}\n";
            }
            return "Sensor id: " + Id +"\n" + $"Channel settings: {SensorConfigurations.Count} \n{sensorConfigString}\n";
        }

        #endregion
    }
}
