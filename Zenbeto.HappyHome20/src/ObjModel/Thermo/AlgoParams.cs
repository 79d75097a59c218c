/*
 * Thermoregulation parameters split into Heat and Cool groups, each with an integer Algo value,
 * float hysteresis and bandwidth, and integer integration and cycle times.
 */
namespace Zenbeto.HappyHome20.ObjModel.Thermo
{
    public class AlgoParams
    {
        public Heat Heat { get; set; }
        public Cool Cool { get; set; }
    }

    public class Cool
    {
        public int Algo { get; set; }
        public float OnOffHysteresis { get; set; }
        public float Bandwidth { get; set; }
        public int IntegrationTime { get; set; }
        public int CycleTime { get; set; }
    }

    public class Heat
    {
        public int Algo { get; set; }
        public float OnOffHysteresis { get; set; }
        public float Bandwidth { get; set; }
        public int IntegrationTime { get; set; }
        public int CycleTime { get; set; }
    }
}
