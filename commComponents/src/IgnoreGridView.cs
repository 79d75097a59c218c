/*
 * Marker attribute, allowed only on properties, carrying no data.
 */
using System;

namespace commComponents
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreGridView : Attribute
    {
    }
}
