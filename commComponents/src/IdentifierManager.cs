/*
 * Generates compact identifiers from new GUIDs as URL-safe Base64 text.
 */
using System;

namespace commComponents
{
    public class IdentifierManager
    {
        private static string ToShortString(Guid guid)
        {
            string base64String = Convert.ToBase64String(guid.ToByteArray());
            string str = base64String.Replace('+', '-').Replace('/', '_');
            // Sixteen GUID bytes encode to 24 Base64 characters ending in "=="; dropping that
            // padding leaves 22.
            return str.Substring(0, str.Length - 2);
        }

        private Guid FromShortString(string str)
        {
            str = str.Replace('_', '/').Replace('-', '+');
            // Reverses ToShortString by restoring '/' and '+' and the two padding characters.
            return new Guid(Convert.FromBase64String(str + "=="));
        }

        public static string GenerateID()
        {
            return IdentifierManager.ToShortString(Guid.NewGuid());
        }
    }
}
