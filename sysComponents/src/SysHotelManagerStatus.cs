/*
 * Holds one room's verification result: three maps from device index to whether that device has
 * groups, the lists of devices found without a group, and a free-text report. The verifier fills
 * the maps and lists in place through the getters. The three summary flags are recomputed from the
 * maps on every read.
 */
using commComponents;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace sysComponents
{
    public class SysHotelManagerStatus
    {
        /// <summary>
        /// Starts empty; the verifier appends one line per device type that has missing groups, and
        /// RoomStatusRow reads an empty report as OK.
        /// </summary>
        private string _report;
        private Dictionary<int, bool> _lightStatus;
        private Dictionary<int, bool> _shutterStatus;
        private Dictionary<int, bool> _thermostatStatus;


        private List<SysHotelManagerLight> _lightsWithoutGroup;
        private List<SysHotelManagerShutter> _shuttersWithoutGroup;
        private List<SysHotelManagerThermostat> _thermostatsWithoutGroup;

        /// <summary>
        /// Every collection starts empty, so callers can index and add without null checks.
        /// </summary>
        public SysHotelManagerStatus()
        {
            _report = string.Empty;
            _lightStatus = new Dictionary<int, bool>();
            _shutterStatus = new Dictionary<int, bool>();
            _thermostatStatus = new Dictionary<int, bool>();
            _lightsWithoutGroup = new List<SysHotelManagerLight>();
            _shuttersWithoutGroup = new List<SysHotelManagerShutter>();
            _thermostatsWithoutGroup = new List<SysHotelManagerThermostat>();
        }

        public string report
        {
            get => _report;
            set => _report = value;
        }

        public Dictionary<int, bool> lightStatus
        {
            get =>  _lightStatus;
            set => _lightStatus = value;
        }

        [Browsable(true)]
        public bool lightReport
        {
            // True when no light is mapped to false, so an empty map also gives true. For example,
            // {1: true, 2: false} gives false, and {} gives true.
            get { return !_lightStatus.Any(l => !l.Value); }
        }

        [Browsable(false)]
        public Dictionary<int, bool> shutterStatus
        {
            get =>  _shutterStatus;
            set => _shutterStatus = value;
        }

        [Browsable(true)]
        public bool shutterReport
        {
            // Same rule as lightReport, applied to the shutter map.
            get { return !_shutterStatus.Any(s => !s.Value); }
        }

        [Browsable(false)]
        public Dictionary<int, bool> thermostatStatus
        {
            get => _thermostatStatus;
            set => _thermostatStatus = value;
        }

        [Browsable(true)]
        public bool thermostatReport
        {
            // Same rule again, applied to the thermostat map.
            get { return !_thermostatStatus.Any(s => !s.Value); }
        }

        [Browsable(false)]
        public List<SysHotelManagerLight> lightsWithoutGroup
        {
            get => _lightsWithoutGroup;
            set => _lightsWithoutGroup = value;
        }

        [Browsable(false)]
        public List<SysHotelManagerShutter> shuttersWithoutGroup
        {
            get => _shuttersWithoutGroup;
            set => _shuttersWithoutGroup = value;
        }

        [Browsable(false)]
        public List<SysHotelManagerThermostat> thermostatsWithoutGroup
        {
            get => _thermostatsWithoutGroup;
            set => _thermostatsWithoutGroup = value;
        }

    }
}
