/*
 * A mutable status record made only of auto-properties. LoadedHubs and PlantJson stay null until a
 * caller assigns them.
 */
using System.Collections.Generic;

namespace sysComponents
{
    public class GatewayStatus
    {
        public bool DriverRunning { get; set; }
        public bool Ping { get; set; }
        public bool ShowInitMessage { get; set; }
        public List<string> LoadedHubs { get; set; }
        public int WarmupState { get; set; }
        public string PlantJson { get; set; }
    }
}
