/*
 * A binding to a numeric group under an actuation mode.
 */
using Zenbeto.HappyHome20.ObjModel;
using System.Text.Json.Serialization;

namespace Zenbeto.Core.Configuration
{
    public class ChannelInfoBindG
    {
        public override bool Equals(object obj)
        {
            return GetHashCode() == obj.GetHashCode();
        }

        public override int GetHashCode()
        {
            // Group's decimal text is followed by the mode's text and hashed. Equals compares
            // these hashes, so matching group and mode give equal objects.
            return string.Format("{0}{1}", Group, ActuationMode).GetHashCode();
        }

        [JsonPropertyName("a")]
        public ActuationModes ActuationMode { get; set; }

        [JsonPropertyName("g")]
        public ushort Group { get; set; }
    }
}
