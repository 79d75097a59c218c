using Zenbeto.Common.Configuration;
using Zenbeto.HappyHome20.ObjModel;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Registrazione del dispositivo GreenPower.
    /// </summary>
    public class GreenPowerInfo : ContainerInfo
    {
        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe GreenPowerInfo utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">Identificativo dell'Hub.</param>
        /// <param name="_">Placeholder</param>
        /// <param name="greenPower">Indirizzo MAC del dispositivo GreenPower.</param>
        public GreenPowerInfo(string hubIdentifier, bool _, string greenPower)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(greenPower))
        {

        }
        /// <summary>
        /// Not serialized. It reads the row key back, so it always equals the address given at
        /// construction.
        /// </summary>
        [JsonIgnore]
        public string GpdDevice => base.RowKey;
        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe GreenPowerInfo utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub iscritto.</param>
        /// <param name="rowKey">Indirizzo MAC del dispositivo GreenPower.</param>
        [JsonConstructor]
        public GreenPowerInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        { }

        /// <summary>
        /// Ottiene o imposta l'elenco delle azioni da eseguire in risposta alla serie di comandi GreenPower.
        /// </summary>
        [JsonPropertyName("as")]
        public List<GreenPowerAction> Actions { get; set; }
        /// <summary>
        /// Ottiene o imposta la chiave di sicurezza utilizzata per la crittografia e decrittografia dei comandi del dispositivo GreenPower.
        /// </summary>
        [JsonPropertyName("sk")]
        public string SecurityKey { get; set; }

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // The partition key strips hyphens from the hub identifier, upper-cases it, then
            // appends ":" and NameOf of this type. For example, "ab-12-cd" becomes "AB12CD:"
            // followed by that name. A null identifier throws NullReferenceException at Replace.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(GreenPowerInfo))}";
        }

        /// <summary>
        /// Restituisce la chiave di riga.
        /// </summary>
        /// <param name="greenPower">Indirizzo MAC del dispositivo GreenPower.</param>
        public static string GetRowKey(string greenPower)
        {
            // The address is used exactly as given, with no hyphen removal or upper-casing. Two
            // spellings of the same address give two distinct row keys.
            return greenPower;
        }
    }
}
