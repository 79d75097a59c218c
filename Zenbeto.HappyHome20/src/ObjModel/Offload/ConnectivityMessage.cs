/*
 * Holds the display fields of a connectivity message and gives it value equality on Type and
 * TextId alone, so messages that differ only in color, effects or text collapse together in hashed
 * collections.
 */
namespace Zenbeto.HappyHome20.ObjModel.Offload
{
    using System;
    using System.Collections.Generic;

    public class ConnectivityMessage
    {
        public string Type { get; set; }
        public int TextId { get; set; }
        public uint Color { get; set; }
        public int Brightness { get; set; }
        public int LedEffect { get; set; }
        public int TextEffect { get; set; }
        public int Duration { get; set; }
        public string CustomMessage { get; set; }

        /// <summary>
        /// Two messages are equal when Type and TextId match. Color, Brightness, the effects,
        /// Duration and CustomMessage are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or any non-ConnectivityMessage argument, which
            // makes Equals return false.
            ConnectivityMessage other = obj as ConnectivityMessage;
            return other != null &&
                   this.Type == other.Type &&
                   TextId == other.TextId;
        }

        public override int GetHashCode()
        {
            var hashCode = 1356191614;
            // Hashes only Type and TextId, the same fields Equals compares, and a null Type hashes
            // through the default string comparer without throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Type);
            hashCode = hashCode * -1521134295 + this.TextId.GetHashCode();
            return hashCode;
        }
    }
}
