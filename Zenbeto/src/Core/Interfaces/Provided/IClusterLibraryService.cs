namespace Zenbeto.Core.Interfaces.Provided
{
    using System.Threading.Tasks;

    /// <summary>
    /// Identifier widths follow the ZigBee Cluster Library: cluster, attribute and manufacturer
    /// codes are 16-bit, while endpoint and command id are 8-bit. srcIeee carries the device
    /// address as raw bytes.
    /// </summary>
    public interface IClusterLibraryService
    {
        /// <summary>
        /// Carica un valore in uno dei propri attributi. Se RO, allora lo legge
        /// da un device esterno.
        /// </summary>
        /// <param name="hubIdentifier">Identificativo dell'Hub.</param>
        /// <param name="endPoint">Endpoint da cui leggere</param>
        /// <param name="clusterId">Cluster dell'endpoint</param>
        /// <param name="attrId">Attributo del cluster da scrivere/leggere</param>
        /// <param name="attrValue">Row value dell'attributo</param>
        Task ReadOrReportAttribute(string hubIdentifier, byte[] srcIeee, byte endPoint, ushort mfgCode, ushort clusterId, ushort attrId, object attrValue);

        /// <summary>
        /// Invia un comando
        /// </summary>
        /// <param name="hubIdentifier">Identificativo dell'Hub.</param>
        /// <param name="srcIeee">Indirizzo del dispositivo di destinazione.</param>
        /// <param name="endpoint">Endpoint del dispositivo di destinazione.</param>
        /// <param name="clusterId">Cluster del dispositivo di destinazione.</param>
        /// <param name="payload">Row value del comando</param>
        Task SendCommand(string hubIdentifier, byte[] srcIeee, byte endpoint, ushort mfgCode, ushort clusterId, byte commandId, byte[] payload);
    }
}
