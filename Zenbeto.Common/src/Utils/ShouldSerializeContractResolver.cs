/*
 * Newtonsoft.Json contract resolver with camel-case property names that also leaves out collection
 * members that are present but empty. For each enumerable member other than string it attaches a
 * ShouldSerialize check that reads the member's current value by reflection.
 */
using Newtonsoft.Json.Serialization;

using System.Collections;
using System.Collections.Generic;

namespace Zenbeto.Common.Utils
{
    public class ShouldSerializeContractResolver : CamelCasePropertyNamesContractResolver
    {
        public static readonly ShouldSerializeContractResolver Instance = new ShouldSerializeContractResolver();

        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            // String is excluded because it is itself IEnumerable; without this, empty strings
            // would be dropped too.
            if (property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
            {
                property.ShouldSerialize = obj =>
                {
                    IEnumerable collection = null;

                    switch (member.MemberType)
                    {
                        case System.Reflection.MemberTypes.Field:
                            // Reads the value through the field the property was created from.
                            collection = ((System.Reflection.FieldInfo)member).GetValue(obj) as System.Collections.IEnumerable;
                            break;
                        case System.Reflection.MemberTypes.Property:
                            // Looked up by name on the runtime type of the object being written,
                            // so it also works when obj is a subclass.
                            collection = obj.GetType().GetProperty(member.Name)?.GetValue(obj, null) as System.Collections.IEnumerable;
                            break;
                        default:
                            break;
                    }

                    // a null collection is serialized, an empty collection is not
                    return collection == null || collection.GetEnumerator().MoveNext();
                };
            }

            return property;
        }
    }

}
