/*
 * Tags a property with a UILampadaBusType value, which is set when the attribute is applied and is
 * read or replaced through LampadaBusType.
 */
using System;

namespace UIComponents
{
    /// <summary>
    /// Only properties can carry it, at most once each, since AllowMultiple keeps its false
    /// default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BusTypeAttirbute : Attribute
    {
        private UILampadaBusType _LampadaBusType;

        public BusTypeAttirbute(UILampadaBusType lampadaBusType)
        {
            _LampadaBusType = lampadaBusType;
        }

        public UILampadaBusType LampadaBusType
        {
            get { return _LampadaBusType; }
            set { _LampadaBusType = value; }
        }
    }
}
