using Zenbeto.Common.Configuration;
using System;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// Registrazione di una scena su un dispositivo IoT.
    /// </summary>
    public class SceneInfo : ContainerInfo
    {
        /// <summary>
        /// [C# -> JSON] Inizializza l'istanza della classe <see cref="SceneInfo"/> utilizzata per la serializzazione in formato Json da parte di C#.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        /// <param name="scene">Il numero di scena da memorizzare sul dispositivo IoT.</param>
        public SceneInfo(string hubIdentifier, byte scene)
            : base(GetPartitionKey(hubIdentifier), GetRowKey(scene))
        { }

        /// <summary>
        /// [JSON -> C#] Inizializza una nuova istanza della classe <see cref="SceneInfo"/> utilizzata per la deserializzazione dal formato Json a C#.
        /// </summary>
        /// <param name="partitionKey">L'identificativo dell'Hub iscritto.</param>
        /// <param name="rowKey">Il numero di scena registrato sul dispositivo IoT.</param>
        [JsonConstructor]
        public SceneInfo(string partitionKey, string rowKey)
            : base(partitionKey, rowKey)
        { }

        /// <summary>
        /// Ottiene o imposta i valori da applicare al dispositivo per richiamare la scena.
        /// </summary>
        [JsonPropertyName("f")]
        public string FunctionChannel { get; set; }

        /// <summary>
        /// Restituisce il numero della scena.
        /// </summary>
        [JsonIgnore]
        public byte Scene => Convert.ToByte(RowKey);

        /// <summary>
        /// Restituisce la chiave di partizione.
        /// </summary>
        /// <param name="hubIdentifier">L'identificativo dell'Hub iscritto.</param>
        public static string GetPartitionKey(string hubIdentifier)
        {
            // The row key is the scene number as decimal text, so scene 7 is stored as "7". The
            // Scene property parses it back with Convert.ToByte: a null row key gives 0,
            // non-numeric text throws FormatException, and values above 255 throw
            // OverflowException.
            return $"{hubIdentifier.Replace("-", "").ToUpper()}:{NameOf(typeof(SceneInfo))}";
        }
        /// <summary>
        /// Restituisce la chiave di riga.
        /// </summary>
        /// <param name="scene"> Il numero di scena.</param>
        public static string GetRowKey(byte scene) => scene.ToString();
    }
}
