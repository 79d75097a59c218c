using Zenbeto.Common.Configuration;
using Zenbeto.HappyHome20.ObjModel.Offload;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Serializza i dati dell'Hub.
    /// </summary>
    public class HubInfo : ContainerInfo
    {
        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="HubInfo"/> senza parametri.
        /// </summary>
        public HubInfo()
            : base(GetPartitionKey(""), GetRowKey())
        {

        }

        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe HubInfo utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub.</param>
        /// <param name="_">Placeholder.</param>
        public HubInfo(string hubIdentifier, bool _)
            : base(GetPartitionKey(hubIdentifier), GetRowKey())
        {

        }
        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe HubInfo utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub.</param>
        /// <param name="rowKey">Placeholder.</param>
        [JsonConstructor]
        public HubInfo(string partitionKey, string rowKey) : base(partitionKey, ROWKEY) { }

        /// <summary>
        /// Ottiene o imposta il certificato dell'Hub.
        /// </summary>
        [JsonPropertyName("t")]
        public string Thumbprint { get; set; }

        /// <summary>
        /// Ottiene o imposta il nome dell'installazione.
        /// </summary>
        [JsonPropertyName("i")]
        public string InstallationName { get; set; }

        /// <summary>
        /// Ottiene o imposta l'indirizzo MAC dell'Hub.
        /// </summary>
        [JsonPropertyName("m")]
        public string MacAddress { get; set; }

        /// <summary>
        /// Ottiene o imposta il nome della rete WiFi a cui è connesso l'Hub.
        /// </summary>
        [JsonPropertyName("w")]
        public string WifiName { get; set; }

        /// <summary>
        /// Ottiene o imposta il fuso orario dell'Hub.
        /// </summary>
        [JsonPropertyName("z")]
        public string Timezone { get; set; }

        /// <summary>
        /// Restituisce o imposta la longitudine dell'Hub.
        /// </summary>
        [JsonPropertyName("ln")]
        public double Longitude { get; set; }

        /// <summary>
        /// Restituisce o imposta la latitudine dell'Hub.
        /// </summary>
        [JsonPropertyName("lt")]
        public double Latitude { get; set; }

        /// <summary>
        /// Ottiene o imposta l'elenco dei connectivity messages.
        /// </summary>
        [JsonPropertyName("cms")]
        public List<ConnectivityMessage> ConnectivityMessage { get; set; }

        /// <summary>
        /// Ottiene o imposta il certificato dei permessi.
        /// </summary>
        [JsonPropertyName("pt")]
        public string PermissionsThumbprint { get; set; }

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // Hyphens are removed and the identifier is upper-cased before ":" and NameOf of this
            // type are appended. This means "ab-12-cd" and "AB12CD" give the same partition key. A
            // null identifier throws NullReferenceException at Replace, including through the
            // bool-placeholder constructor.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(HubInfo))}";
        }

        /// <summary>
        /// Restituisce la chiave di riga, ovvero, un valore convenzionale $.
        /// </summary>
        public static string GetRowKey() => ROWKEY;

        /// <summary>
        /// Every constructor uses this fixed row key, and the JSON constructor ignores the row key
        /// argument it receives. So all HubInfo records for the same hub share both keys, and the
        /// partition key alone tells them apart.
        /// </summary>
        private const string ROWKEY = "$";
    }
}
