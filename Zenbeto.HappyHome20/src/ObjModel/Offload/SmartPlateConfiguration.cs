/*
 * Per-device smart plate settings whose value equality covers only display and attribute fields,
 * so addressing fields do not affect whether two configurations match. Equals and GetHashCode read
 * the same thirteen members, which keeps equal objects hashing alike when they are used in sets or
 * as dictionary keys.
 */
namespace Zenbeto.HappyHome20.ObjModel.Offload
{
    using System.Collections.Generic;

    public class SmartPlateConfiguration
    {
        public string MacAddress { get; set; }
        public string TypeSensor { get; set; }
        public int Message { get; set; }
     
        public uint Color { get; set; }
        public int AlarmMask { get; set; }
        public int VisualizationTime { get; set; }
        public int LedEffect { get; set; }
        public int TextEffect { get; set; }
        public int Brightness { get; set; }
        public int Icon { get; set; }
        public string DestAddress { get; set; }
        public uint Endpoint { get; set; }
        public int ClusterId { get; set; }
        public string AttributeValue { get; set; }
        public int AttributeId { get; set; }
        public int AlarmCode { get; set; }
        public int MfgCode { get; set; }

        public string MessageCustom { get; set; }

        /// <summary>
        /// MacAddress, DestAddress, Endpoint, ClusterId and MessageCustom are not compared, so two
        /// plates with different MacAddress values but identical display values are equal. The
        /// as-cast makes a null or foreign-typed argument return false, while a derived instance
        /// can still compare equal. Strings compare ordinally with ==, and two null strings count
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SmartPlateConfiguration other = obj as SmartPlateConfiguration;
            return other != null &&
                   this.TypeSensor == other.TypeSensor &&
                   this.Message == other.Message &&
                   this.Color == other.Color &&
                   this.AlarmMask == other.AlarmMask &&
                   this.VisualizationTime == other.VisualizationTime &&
                   this.LedEffect == other.LedEffect &&
                   this.TextEffect == other.TextEffect &&
                   this.Brightness == other.Brightness &&
                   this.Icon == other.Icon &&
                   this.AttributeValue == other.AttributeValue &&
                   this.AttributeId == other.AttributeId &&
                   this.AlarmCode == other.AlarmCode &&
                   this.MfgCode == other.MfgCode;
        }

        public override int GetHashCode()
        {
            // Fixed seed, multiplied by -1521134295 before each member's hash is added. Overflow
            // wraps in the default unchecked context, and null strings hash to 0 through
            // EqualityComparer<string>.Default. Because every member is settable, changing one
            // after the object is stored in a hash set or used as a key leaves it in the wrong
            // bucket.
            var hashCode = 918102614;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.TypeSensor);
            hashCode = hashCode * -1521134295 + this.Message.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Color.GetHashCode();
            hashCode = hashCode * -1521134295 + this.AlarmMask.GetHashCode();
            hashCode = hashCode * -1521134295 + this.VisualizationTime.GetHashCode();
            hashCode = hashCode * -1521134295 + this.LedEffect.GetHashCode();
            hashCode = hashCode * -1521134295 + this.TextEffect.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Brightness.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Icon.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.AttributeValue);
            hashCode = hashCode * -1521134295 + this.AttributeId.GetHashCode();
            hashCode = hashCode * -1521134295 + this.AlarmCode.GetHashCode();
            hashCode = hashCode * -1521134295 + this.MfgCode.GetHashCode();
            return hashCode;
        }
    }
}
