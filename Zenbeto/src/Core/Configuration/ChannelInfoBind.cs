/*
 * A binding to a function channel under an actuation mode.
 */
using Zenbeto.HappyHome20.ObjModel;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    public class ChannelInfoBind
    {
        public override bool Equals(object obj)
        {
            return GetHashCode() == obj.GetHashCode();
        }

        public override int GetHashCode()
        {
            // FunctionChannel and ActuationMode are formatted as one string and hashed. Equals
            // compares these hash codes, so binds with matching fields are equal objects.
            return string.Format("{0}{1}", FunctionChannel, ActuationMode).GetHashCode();
        }

        [JsonPropertyName("a")]
        public ActuationModes ActuationMode { get; set; }

        [JsonPropertyName("f")]
        public string FunctionChannel { get; set; }
    }
}
