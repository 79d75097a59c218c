/*
 * Sensor configuration variant whose Type always reports MULTIPLE_CHANNEL; ToString renders the
 * source channel, linked channels and each sensor parameter's value as indented text.
 */
using GW_Models.Shared;
using System;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class MultipleChannelConfiguration : SensorConfiguration
    {
        public override SensorTypeEnum? Type { get => SensorTypeEnum.MULTIPLE_CHANNEL; }

        public override string ToString()
        {
            string txtLinkedChannelIds = "";


            foreach (string linkedChannel in this.LinkedChannelIds)
            {
                txtLinkedChannelIds += "\t " + linkedChannel + "\n";
            }

            string filters = "";

            foreach (ExtendedParameterElement ep in this.SensorParameters)
            {
                // Uses the parameter's Name, falling back to SettingName when Name is null.
                filters += "\n" + $"\t{ep.ParameterElement.Name ?? ep.ParameterElement.SettingName}: {ep.ActualValue}";
            }

            // With ids a and b the block reads LINKED CHANNELS, {, a, b and }, each on its own
            // line, the ids tab-indented.
            return "CurrentSettingId:" + this.SourceChannelId + "\n" +
                (this.LinkedChannelIds.Count == 0 ? "NO LINKED CHANNELS\n" : "LINKED CHANNELS\n" + "{\n" + txtLinkedChannelIds + "}\n") +
                "SETTINGS\n" +
                filters
                ;
        }
    }
}
