using System.Diagnostics.CodeAnalysis;

namespace Zenbeto.Core.Configuration
{
    /// <summary>
    /// These lower-case property names are serialized exactly as written, so renaming them changes
    /// the field names read and written.
    /// </summary>
    [SuppressMessage("Major Code Smell", "S101:Types should be named in PascalCase", Justification = "<Pending>")]
    public class ConcentratorTable
    {
        public ConcentratorTable()
        {
        }

        /// <summary>
        /// Gets or sets actual table elements size.
        /// </summary>
        public int size { get; set; }

        /// <summary>
        /// Gets or sets max table elements length.
        /// </summary>
        public int sizeMax { get; set; }

        /// <summary>
        /// Gets or sets all elements of table, null if there are no elements
        /// </summary>
        public string[][] table { get; set; }
    }
}
