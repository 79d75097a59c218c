/*
 * Describes an item held in a container: the container object, its runtime type name, an open
 * KeyObj slot and a list of labelled pointers, each of which may carry a from/to pair.
 */
using System.Collections.Generic;

namespace commComponents
{
    public class CollectionEditorPlusItemPointer
    {
        public object KeyObj;

        public string ContainerTypeName { get; }

        public object ContainerOfItem { get; }

        public List<PointerItem> PointersCollection { get; }

        public CollectionEditorPlusItemPointer(object parent)
        {
            this.ContainerOfItem = parent;
            // The type name is read here, so a null parent throws at construction.
            this.ContainerTypeName = this.ContainerOfItem.GetType().Name;
            this.PointersCollection = new List<PointerItem>();
        }
    }

    public class PointerItem
    {
        public string PointerLabel { get; }

        public string From { get; }

        public string To { get; }

        public bool ContainsFromToInfo { get; }

        public PointerItem(string pointerLabel)
        {
            this.PointerLabel = pointerLabel;
        }

        public PointerItem(string pointerLabel, string from, string to)
            : this(pointerLabel)
        {
            this.From = from;
            this.To = to;
            // Only this constructor sets the flag, so a pointer made from a label alone reports no
            // from/to data.
            this.ContainsFromToInfo = true;
        }
    }
}
