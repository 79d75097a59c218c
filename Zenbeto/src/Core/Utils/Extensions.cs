/*
 * Reflection helpers read public property values by C# name or by JsonPropertyName attribute, and
 * map a stored value back to its property name. IsValidEmail converts the domain to ASCII through
 * DomainMapper before a shape check, and turns timeouts and bad domains into false. The
 * ContainerInfo set helpers either log duplicates or swap a caller's reference for the equal
 * instance already stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Zenbeto.Common.Configuration;
using Microsoft.Extensions.Logging;

namespace Zenbeto.Core.Utils
{
    public static class Extensions
    {

        /// <summary>
        /// The attribute name must match exactly, including case. Properties without the attribute
        /// are skipped, and when nothing matches the method throws ArgumentException.
        /// </summary>
        public static Object GetPropertyValueByJsonPropertyName(Object obj, String jsonPropertyName)
        {
            foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                JsonPropertyNameAttribute jsonPropAttr = prop.GetCustomAttribute<JsonPropertyNameAttribute>();
                if (jsonPropAttr != null && jsonPropAttr.Name == jsonPropertyName)
                {
                    return prop.GetValue(obj);
                }
            }
            throw new ArgumentException($"Property with JsonPropertyName '{jsonPropertyName}' not found on object of type '{obj.GetType().Name}'");
        }
        
        /// <summary>
        /// The first property whose non-null value Equals the given value wins. When no JSON name
        /// comes out, the method returns a descriptive string instead of null.
        /// </summary>
        public static String GetJsonPropertyNameByValue(Object obj, Object value)
        {
            foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Object objVal = prop.GetValue(obj);
                if (objVal != null && objVal.Equals(value))
                {
                    JsonPropertyNameAttribute jsonPropAttr = prop.GetCustomAttribute<JsonPropertyNameAttribute>();
                    return jsonPropAttr != null ? jsonPropAttr.Name : $"Property '{prop.Name}' does not have a JsonPropertyName attribute.";
                }
            }
            return $"No property with the value '{value}' found.";
        }
        
        /// <summary>
        /// Get object property value by name
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static Object GetPropertyValueByName(Object obj, String propertyName)
        {
            // GetProperty with no flags searches public instance and static properties by exact,
            // case-sensitive name.
            PropertyInfo propInfo = obj.GetType().GetProperty(propertyName);
            if (propInfo != null)
            {
                return propInfo.GetValue(obj);
            }
            throw new ArgumentException($"Property '{propertyName}' not found on object of type '{obj.GetType().Name}'");
            
        }
        
        /// <summary>
        /// Null-valued properties never match, so a null value always returns null. When several
        /// properties hold equal values, the name returned depends on GetProperties order, which is
        /// not fixed.
        /// </summary>
        public static String? GetPropertyNameByValue(Object obj, Object value)
        {
            foreach (PropertyInfo prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Object objVal = prop.GetValue(obj);
                if (objVal != null && objVal.Equals(value))
                {
                    return prop.Name;
                }
            }
            return null;
        }
        
        
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            // The group after the first @ captures the whole domain. GetAscii throws
            // ArgumentException on an invalid domain, and both that and the 200 ms timeout yield
            // false.
            try
            {
                // Normalize the domain
                email = Regex.Replace(email, @"(@)(.+)$", DomainMapper, 
                    RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            // Validate the user part of the email
            try
            {
                return Regex.IsMatch(email,
                    @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
                    RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }
        
        private static string DomainMapper(Match match)
        {
            // Only the matched @ and domain are replaced, so the local part is left as it is.
            var idn = new IdnMapping();

            string domainName = idn.GetAscii(match.Groups[2].Value);
            return match.Groups[1].Value + domainName;
        }
        
        
        /// <summary>
        /// On a duplicate, the error is logged with its PartitionKey and RowKey. Add then leaves
        /// the set unchanged, so the first instance stays stored.
        /// </summary>
        public static void AddVerify<T>(this HashSet<T> hashSet, T obj, ILogger? logger = null) where T : ContainerInfo
        {
            if (hashSet.Contains(obj)) logger?.LogError("Duplicazione: " + obj.PartitionKey + " >> " + obj.RowKey);
            hashSet.Add(obj);
        }
        /// <summary>
        /// Afterwards obj refers to the equal instance already stored, or to itself once added. If
        /// the stored element is not a TT, the as cast sets obj to null.
        /// </summary>
        public static void AddOrGet<TT, TR>(this HashSet<TR> hashSet, ref TT obj)  where TT : TR where TR : ContainerInfo
        {
            var value = (TR)obj;
            if (hashSet.TryGetValue(value, out TR item))
            {
                obj = item as TT;
                return;
            }
            hashSet.Add(value);
        }
        
        /// <summary>
        /// Extension metodo per ottenere oggetto dal set
        /// </summary>
        /// <param name="set"></param>
        /// <param name="value"></param>
        /// <param name="item"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static bool TryGetValue<T>(this HashSet<T> set, T value, out T item)
        {
            // Contains rejects absent values before the linear scan, which is there only to return
            // the stored instance rather than the probe.
            item = default(T);
            if (!set.Contains(value))
            {
                return false;
            }

            foreach (var element in set)

            {
                if (element.Equals(value))
                {
                    item = element;
                    return true;
                }
            }

            return false;
        }
    }
}
