using Zenbeto.Common.Configuration;
using Zenbeto.HappyHome20.ObjModel;
using Action = Zenbeto.HappyHome20.ObjModel.Action;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Registrazione di un timer.
    /// </summary>
    public class TimerInfo : ContainerInfo
    {
        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe TimerInfo utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub.</param>
        /// <param name="_">Placeholder</param>
        /// <param name="timerThumbprint">La miniatura del timer.</param>
        public TimerInfo(string hubIdentifier, bool _, string timerThumbprint)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(timerThumbprint))
        {
        }

        /// <summary>
        /// Not serialized. It returns the row key, which holds the timer thumbprint passed to the
        /// C# constructor.
        /// </summary>
        [JsonIgnore]
        public string TimerThumbprint => base.RowKey;
        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe TimerInfo utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub.</param>
        /// <param name="rowKey">La miniatura del timer.</param>
        [JsonConstructor]
        public TimerInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        { }

        /// <summary>
        /// Ottiene o imposta l'azione da eseguire quando viene eseguito il timer.
        /// </summary>
        [JsonPropertyName("a")]
        public Action Action { get; set; }
        /// <summary>
        /// Ottiene o imposta il ritardo da applicare all'esecuzione dell'azione.
        /// </summary>
        [JsonPropertyName("d")]
        public int Delay { get; set; }
        /// <summary>
        /// Imposta o restituisce un salt codificato in Base64 utilizzato per semplificare la gestione di attivazioni multiple.
        /// La mancata impostazione causa la perdita delle richieste duplicate.
        /// </summary>
        [JsonPropertyName("h")]
        public string Hash { get; set; }
        /// <summary>
        /// Ottiene o imposta l'elenco di di espressioni crontab utilizzate per attivare le diverse azioni del Timer.
        /// </summary>
        [JsonPropertyName("cs")]
        public List<string> Crons { get; set; } = new();
        /// <summary>
        /// Ottiene o imposta un valore che abilita o disabilita il Timer.
        /// </summary>
        [JsonPropertyName("e")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // Hyphens are removed and the hub identifier is upper-cased before ":" and NameOf of
            // this type. A null identifier throws NullReferenceException. When JSON omits "cs" or
            // "e", the initializers leave Crons as an empty list and Enabled as true. Action is
            // not System.Action, since System is not imported in this file.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(TimerInfo))}";
        }

        /// <summary>
        /// Restituisce la chiave di riga.
        /// </summary>
        /// <param name="macAddress">Indirizzo MAC del dispositivo IoT.</param>
        public static string GetRowKey(string macAddress)
        {
            // Returns its argument unchanged. The C# constructor passes the timer thumbprint here,
            // so the row key is that thumbprint with no normalization.
            return macAddress;
        }
    }
}
