using Zenbeto.Common.Configuration;
using Zenbeto.HappyHome20.ObjModel;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Registrazione dell'azione da eseguire quando il trigger sotto controllo viene attivato.
    /// </summary>
    public class TriggerInfo : ContainerInfo
    {
        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe TriggerInfo utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub.</param>
        /// <param name="functionChannel">Il canale di comunicazione del dispositivo.</param>
        /// <param name="propertyName">Il nome della proprietà monitorata dal trigger.</param>
        public TriggerInfo(string hubIdentifier, string functionChannel, string propertyName)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(functionChannel, propertyName))
        { }

        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe TriggerInfo utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub.</param>
        /// <param name="rowKey">Il nome della proprietà monitorata dal trigger.</param>
        [JsonConstructor]
        public TriggerInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        { }

        /// <summary>
        /// Imposta o restituisce un salt codificato in Base64 utilizzato per semplificare la gestione di attivazioni multiple.
        /// La mancata impostazione causa la perdita delle richieste duplicate.
        /// </summary>
        [JsonPropertyName("h")]
        public string Hash { get; set; }
        /// <summary>
        /// Ottiene o imposta l'elenco delle condizioni che, se soddisfatte, eseguono gli stati.
        /// </summary>
        [JsonPropertyName("cs")]
        public List<ConditionAction> Conditions { get; set; } = new();

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // Hyphens are removed and the hub identifier is upper-cased before ":" and NameOf of
            // this type. A null identifier throws NullReferenceException. When JSON omits "cs",
            // Conditions stays an empty list rather than null.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(TriggerInfo))}";
        }
        /// <summary>
        /// Restituisce la chiave di riga.
        /// </summary>
        /// <param name="functionChannel">Il canale di comunicazione del dispositivo.</param>
        /// <param name="propertyName">Il nome della proprietà monitorata dal trigger.</param>
        public static string GetRowKey(string functionChannel, string propertyName)
        {
            // The row key joins channel and property with a dot, so "ch1" and "Level" give
            // "ch1.Level". Splitting on the first dot recovers the parts only if the channel
            // contains no dot.
            return $"{functionChannel}.{propertyName}";
        }
    }
}
