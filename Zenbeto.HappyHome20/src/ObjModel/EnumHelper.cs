/*
 * Reads custom attributes on ActuationModes members by reflection; the set overload always adds
 * WildCard's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenbeto.HappyHome20.ObjModel
{
    public static class EnumHelper
    {
        public static IEnumerable<T> GetAttributeOfType<T>(this IEnumerable<ActuationModes> channelActuationModes) where T : Attribute
        {
            // Null is treated as empty, yielding only WildCard's attributes.
            if (channelActuationModes == null) channelActuationModes = Enumerable.Empty<ActuationModes>();

            // Distinct stops WildCard, or any repeated mode, from contributing attributes twice.
            return channelActuationModes
                .Append(ActuationModes.WildCard)
                .Distinct()
                .SelectMany(am => @am.GetAttributeOfType<T>());
        }

        public static IEnumerable<T> GetAttributeOfType<T>(this ActuationModes actuationMode) where T : Attribute
        {
            Type enumType = typeof(ActuationModes);
            // A value without a named member, such as an undefined number, finds no member and
            // yields no attributes.
            MemberInfo[] memInfo = enumType.GetMember(actuationMode.ToString());

            return memInfo.SelectMany(mi => mi.GetCustomAttributes<T>());
        }
    }
}
