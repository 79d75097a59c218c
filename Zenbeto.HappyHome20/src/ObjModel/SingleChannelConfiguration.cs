/*
 * Sensor configuration variant whose Type always reports SINGLE_CHANNEL; ToString lists linked
 * channel ids and the true/false behaviours as tab-indented text.
 */
using System;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class SingleChannelConfiguration : SensorConfiguration
    {
       
        public override SensorTypeEnum? Type { get => SensorTypeEnum.SINGLE_CHANNEL; }


        public override string ToString()
        {
            string txtLinkedChannelIds = "";


            foreach (string linkedChannel in this.LinkedChannelIds)
            {
                txtLinkedChannelIds += "\t" + linkedChannel + "\n";
            }


            // The second behaviour line has no trailing newline.
            string settings =
                $"\t" + $"BehaviourWhenTrue: {this.BehaviourWhenTrue}\n" +
                 $"\t" + $"BehaviourWhenFalse: {this.BehaviourWhenFalse}";

            // An empty LinkedChannelIds prints NO LINKED CHANNELS, while a null one throws in the
            // loop above.
            return (this.LinkedChannelIds.Count == 0 ? "NO LINKED CHANNELS\n" : "LINKED CHANNELS\n" + "{\n" + txtLinkedChannelIds + "}\n") +
                "SETTINGS:\n" +
                settings
                ;

        }
    }
}
