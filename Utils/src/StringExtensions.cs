using System;
using System.Text;

namespace Utils
{
    /// <summary>
    /// Base64 of a text's UTF-8 bytes, for values kept in one XML attribute.
    /// </summary>
    public static class StringExtensions
    {
        public static string ToBase64String(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static string FromBase64String(this string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
