using Zenbeto.Common.Configuration;
using System.Linq;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Registrazione dell'operazione remota LQI.
    /// </summary>
    public class RemoteLqiOperation : ContainerInfo
    {
        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe RemoteLqiOperation utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        /// <param name="source">Indirizzo MAC del dispositivo di origine.</param>
        /// <param name="destination">Indirizzo MAC del dispositivo di destinazione.</param>
        public RemoteLqiOperation(string hubIdentifier, string source, string destination)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(source, destination))
        {

        }
        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe RemoteLqiOperation utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub.</param>
        /// <param name="rowKey">Indirizzi MAC dei dispositivi di origine e di destinazione.</param>
        [JsonConstructor]
        public RemoteLqiOperation(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        {
        }
        /// <summary>
        /// Restituisce l'indirizzo MAC del dispositivo di origine.
        /// </summary>
        [JsonIgnore]

        public string Source
        {
            get
            {
                // Split always yields at least one element, so First never throws here. With no
                // colon in the row key, Source is the whole key.
                return base.RowKey.Split(':').First();
            }

        }

        /// <summary>
        /// Restituisce l'indirizzo MAC del dispositivo di destinazione.
        /// </summary>
        [JsonIgnore]
        public string Destination
        {
            get
            {
                // Destination is the second colon-separated segment. For example, row key
                // "0011:2233" gives Source "0011" and Destination "2233". With no colon, First
                // throws InvalidOperationException.
                return base.RowKey.Split(':').Skip(1).First();
            }

        }

        /// <summary>
        /// Ottiene o imposta il valore registrato.
        /// </summary>
        [JsonPropertyName("v")]
        public object Value { get; set; }
        /// <summary>
        /// Ottiene o imposta lo stato del collegamento (LQI).
        /// </summary>
        [JsonPropertyName("lqi")]
        public byte Lqi { get; set; }

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // The partition key strips hyphens from the hub identifier, upper-cases it, and
            // appends ":" plus NameOf of this type. All readings of one hub share it, and the row
            // key "source:destination" identifies the link.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(RemoteLqiOperation))}";
        }

        /// <summary>
        /// Restituisce la chiave di riga.
        /// </summary>
        /// <param name="source">Indirizzo MAC del dispositivo di origine.</param>
        /// <param name="destination">Indirizzo MAC del dispositivo di destinazione.</param>
        public static string GetRowKey(string source, string destination) => $"{source}:{destination}";
    }
}
