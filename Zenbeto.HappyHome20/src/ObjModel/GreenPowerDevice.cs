using GW_Models.Shared;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class GreenPowerDevice
    {
        /// <summary>
        /// The name of the room.
        /// </summary>
        public string Room { get; set; }

        /// <summary>
        /// The name of the device.
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// The GPD device
        /// </summary>
        public string GpdDevice { get; set; }

        /// <summary>
        /// The Security Key.
        /// </summary>
        public string SecurityKey { get; set; }

        /// <summary>
        /// The settings.
        /// </summary>
        public List<Setting> Settings { get; set; }

        /// <summary>
        /// Holds instances of the derived action types, listed under their base type.
        /// </summary>
        public List<GreenPowerAction> Actions { get; set; }
    }
}
