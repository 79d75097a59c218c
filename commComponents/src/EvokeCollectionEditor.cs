using System;

namespace commComponents
{
    /// <summary>
    /// Marker attribute with no data. Only its presence matters.
    /// </summary>
    public class EvokeCollectionEditor : Attribute
    {
    }
}
