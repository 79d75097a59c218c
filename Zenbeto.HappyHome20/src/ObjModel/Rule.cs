/*
 * Rule holding an entry action and a disabled flag, with identity based solely on Id.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System.Collections.Generic;

    public class Rule
    {
        public EntryAction Entry { get; set; }
        public string Id { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Equality ignores Entry and Disabled; two rules with null Ids are equal and hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            Rule other = obj as Rule;
            return other != null && this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            return 2108858624 + EqualityComparer<string>.Default.GetHashCode(this.Id);
        }
    }
}
