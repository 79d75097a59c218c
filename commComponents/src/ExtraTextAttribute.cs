using System;

namespace commComponents
{
    /// <summary>
    /// Marker attribute with no data. Only its presence matters.
    /// </summary>
    public class ExtraTextAttribute : Attribute
    {
    }
}
