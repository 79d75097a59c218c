using System.Collections.Generic;

namespace sysComponents
{
    /// <summary>
    /// A list shown as one property of a property bag: the grid's editor replaces the whole
    /// wrapper when the user confirms.
    /// </summary>
    public class ListWrapper<T>
    {
        public List<T> Items { get; } = new List<T>();

        public ListWrapper()
        {
        }

        public ListWrapper(IEnumerable<T> items)
        {
            Items.AddRange(items);
        }

        public override string ToString()
        {
            return "(" + Items.Count + ")";
        }
    }
}
