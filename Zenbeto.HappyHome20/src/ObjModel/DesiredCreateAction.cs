/*
 * Action whose properties serialize to short JSON keys through System.Text.Json attributes. It
 * holds a function channel name, a name, one parameter, a parameter array and a command flag.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;
    using System.Text.Json.Serialization;

    public class DesiredCreateAction : Action
    {
        [JsonPropertyName("fc")]
        public string FunctionChannel { get; set; }

        [JsonPropertyName("nm")]
        public string Name { get; set; }

        [JsonPropertyName("p")]
        public object Parameter { get; set; }

        [JsonPropertyName("c")]
        public bool Command { get; set; }

        [JsonPropertyName("ps")]
        public object[] Parameters { get; set; }
    }
}
