using System.Linq;

namespace Zenbeto.Provisioning.Utils
{
    /// <summary>
    /// Utils extension for provisioning
    /// </summary>
    public static class MyClassExtensions
    {
        /// <summary>
        /// Copy all values basing on object's property
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="dst">The destination object</param>
        /// <param name="src">The source object</param>
        /// <returns>Copied object</returns>
        public static void CopyFrom<T>(this T dst, T src)
        {
            // Properties come from dst's runtime type, so src must be that same type or a subtype.
            // If it isn't, GetValue throws.
            foreach (var prop in dst.GetType().GetProperties().Where
                    (prop => prop.CanRead && prop.CanWrite))
            {
                var value = prop.GetValue(src, null);
                // Null source values are skipped, so dst keeps its own value and a property can
                // never be cleared this way. Value-type properties are always copied.
                if (value != null)
                    prop.SetValue(dst, value, null);
            }
        }
    }
}
