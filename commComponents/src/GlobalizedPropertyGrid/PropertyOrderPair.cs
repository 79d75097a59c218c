using System;

namespace commComponents.GlobalizedPropertyGrid
{
    /// <summary>A property's name and its PropertyOrder: sorts by order, then by name.</summary>
    public class PropertyOrderPair : IComparable
    {
        public string Name { get; private set; }
        public int Order { get; private set; }

        public PropertyOrderPair(string name, int order)
        {
            Name = name;
            Order = order;
        }

        /// <summary>
        /// Equal orders fall back to an ordinal name comparison. An argument that is not a
        /// PropertyOrderPair fails the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            PropertyOrderPair other = (PropertyOrderPair)obj;
            if (Order != other.Order)
                return Order.CompareTo(other.Order);
            return string.Compare(Name, other.Name, StringComparison.Ordinal);
        }
    }
}
