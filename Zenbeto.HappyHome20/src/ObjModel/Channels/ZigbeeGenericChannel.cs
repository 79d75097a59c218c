/*
 * Function channel base that holds per-channel Zigbee data: one endpoint number, group ids, and
 * lists of settings, smart plate configurations, translation updates and actuation modes.
 */
namespace Zenbeto.HappyHome20.ObjModel.Channels
{
    using Zenbeto.HappyHome20.ObjModel.Offload;
    using System;
    using System.Collections.Generic;

    public class ZigbeeGenericChannel : FunctionChannel
    {
        public List<ActuationModes> ActuationModes { get; set; }
        public List<Setting> CfgSrvRepos { get; set; }
        /// <summary>
        /// Endpoint is a byte, so its values range from 0 to 255.
        /// </summary>
        public byte Endpoint { get; set; }
        public List<Setting> Smarts { get; set; }
        public List<SmartPlateConfiguration> Smartplates { get; set; }
        public List<Setting> Writes { get; set; }
        public List<TranslationUpdate> Translations { get; set; }
        public List<UInt16> Groups { get; set; }
    }
}
