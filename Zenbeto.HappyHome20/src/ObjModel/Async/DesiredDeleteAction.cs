/*
 * Holds the function channel, name and command flag that describe a delete action.
 */
using System.Text.Json.Serialization;

namespace Zenbeto.HappyHome20.ObjModel.Async
{
    public class DesiredDeleteAction : Action
	{
        /// <summary>
        /// Serialized under the JSON key fc, while the other two properties use n and c.
        /// </summary>
        [JsonPropertyName("fc")]
        public string FunctionChannel { get; set; }

        [JsonPropertyName("n")]
        public string Name { get; set; }

        [JsonPropertyName("c")]
        public bool Command { get; set; }
	}
}
