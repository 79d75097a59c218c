/*
 * Carries the inputs for configuring attribute reporting on one cluster of a device. These are the
 * IEEE and short addresses, the endpoint, the cluster and profile (home automation unless
 * changed), per-attribute reporting settings keyed by attribute id, a manufacturer code and an
 * auto-bind target with its remote endpoint.
 */
using System.Collections.Generic;
using System.Linq;
using Zenbeto.Common.Json;
using System.Text.Json.Serialization;

namespace Zenbeto.Zigbee.Models
{

    public class ConfigureServerReportingParams
    {
        public string ieee { get; set; }

        public ushort addr { get; set; }

        public byte endPoint { get; set; }

        public ushort clusterId { get; set; }

        public ushort profileId { get; set; } = ZigbeeProfiles.HOME_AUTOMATION;

        public Dictionary<ushort, ZigbeeServerAttributeReportingConfig> attributes { get; set; }

        public ushort MfgCode { get; set; }

        public string autoBindTo { get; set; }

        public byte autoBindRemoteEndpoint { get; set; }

        public override string ToString()
        {
            // Builds one log line. The manufacturer code appears only when it is nonzero, followed
            // by a slash. Each attribute is written as "id type:T: reportableChange->…
            // minInterval->… maxInterval->…", and the attributes are joined with commas. A null
            // attributes dictionary makes Select throw.
            return $"[ieee->0x{ieee} endpoint->{endPoint} profileId->{profileId} Cluster->S 0x{clusterId:X4}.{(MfgCode != 0 ? MfgCode + "/" : "")}   CONFIG_REPORTING ("
                    + string.Join(", ", attributes.Select(x => x.Key.ToString()
                                                + " type:" + x.Value.Type.ToString() + ": "
                                                + $"reportableChange->{x.Value.ReportableChange?.ToString()} "
                                                + $"minInterval->{x.Value.MinInterval.ToString()} "
                                                + $"maxInterval->{x.Value.MaxInterval.ToString()}"))
                    + ")]";
        }
    }

}
