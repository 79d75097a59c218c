/*
 * Plain configuration holder with no logic; every property is settable and may be null, so
 * consumers must handle absent values.
 */
using Zenbeto.HappyHome20.ObjModel.Offload;
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel
{
    public class Configuration
    {
        public bool? ElriVexEnabled { get; set; }

        public string ElriVexURI { get; set; }
        
        public string WifiName { get; set; }
        public string Timezone { get; set; }

        public List<Setting> Writes { get; set; }

        public List<ConnectivityMessage> connectivityMessage { get; set; }
    }
}
