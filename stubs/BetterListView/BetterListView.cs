// Stand-in for ComponentOwl's BetterListView, a commercial WinForms list control that no registry serves.
// It keeps the items, sub-items, columns and groups the callers build and shows them in a plain
// WinForms ListView; only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public enum BetterListViewView { Details, LargeIcon, SmallIcon, List, Tile, Thumbnails }

    [Flags]
    public enum BetterListViewGroupHeaderBehavior
    {
        None = 0, MoveOnSelectionChanged = 1, DrawNonVisibleBackground = 2, AbsolutePositionWhenScrolling = 4, KeepGroupHeaderVisible = 8
    }

    public enum BetterListViewImageAlignmentHorizontal { Default, Left, Center, Right }
    public enum BetterListViewLabelEditActivation { Default, SingleClick, Immediate }
    public enum BetterListViewLabelEditMode { None, Text, CustomControl }
    public enum BetterListViewScrollBarDisplayMode { Default, Hide, ShowIfNeeded }
    public enum BetterListViewGridLines { None, Vertical, Horizontal, Grid }
    public enum BetterListViewHeaderStyle { None, Nonclickable, Clickable }
    public enum TextAlignmentHorizontal { Default, Left, Center, Right }
    public enum TextAlignmentVertical { Default, Top, Center, Bottom }

    public delegate void BetterListViewSelectedItemsChangedEventHandler(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs);
    public delegate void BetterListViewLabelEditCancelEventHandler(object sender, BetterListViewLabelEditCancelEventArgs eventArgs);
    public delegate void BetterListViewLabelEditEventHandler(object sender, BetterListViewLabelEditEventArgs eventArgs);

    /// <summary>What every item, sub-item, column and group has.</summary>
    public abstract class BetterListViewElementBase
    {
        private string text = string.Empty;
        private Image image;
        internal Action Changed;

        public string Name { get; set; }
        /// <summary>The caller's own key for the element.</summary>
        public string Key { get; set; }
        public object Tag { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public int Index { get; internal set; } = -1;

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Changed?.Invoke(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Changed?.Invoke(); }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>An ordered list of elements that tells its owner of every change.</summary>
    public class BetterListViewElementCollection<T> : Collection<T> where T : BetterListViewElementBase
    {
        internal Action Changed;
        internal Func<T> MakeDefault;

        public T this[string key]
        {
            get { return this.FirstOrDefault(e => e.Name == key); }
        }

        public bool ContainsKey(string key)
        {
            return this[key] != null;
        }

        public void RemoveByKey(string key)
        {
            T element = this[key];
            if (element != null)
                Remove(element);
        }

        public void AddRange(IEnumerable<T> elements)
        {
            foreach (T element in elements.ToList())
                Add(element);
        }

        protected override void InsertItem(int index, T item)
        {
            // A designer-serialized element that the resources don't hold comes as null: a plain one stands in.
            if (item == null && MakeDefault != null)
                item = MakeDefault();
            base.InsertItem(index, item);
            Renumber();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Renumber();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Index = i;
                this[i].Changed = Changed;
            }
            Changed?.Invoke();
        }
    }

    public class BetterListViewSubItemCollection : BetterListViewElementCollection<BetterListViewSubItem>
    {
        public BetterListViewSubItem Add(string text)
        {
            BetterListViewSubItem subItem = new BetterListViewSubItem(text);
            Add(subItem);
            return subItem;
        }

        public BetterListViewSubItem Add(Image image)
        {
            BetterListViewSubItem subItem = new BetterListViewSubItem { Image = image };
            Add(subItem);
            return subItem;
        }
    }

    public class BetterListViewColumnHeaderCollection : BetterListViewElementCollection<BetterListViewColumnHeader>
    {
        public BetterListViewColumnHeader Add(string text, int width)
        {
            BetterListViewColumnHeader column = new BetterListViewColumnHeader(text, width);
            Add(column);
            return column;
        }
    }

    public class BetterListViewSubItem : BetterListViewElementBase
    {
        public BetterListViewItem Item { get; internal set; }

        public BetterListViewSubItem() { }

        public BetterListViewSubItem(string text)
        {
            Text = text;
        }
    }

    public class BetterListViewItemBounds
    {
        public Rectangle BoundsOuter { get; internal set; }
        public Rectangle BoundsInner { get; internal set; }
    }

    public class BetterListViewItem : BetterListViewElementBase
    {
        private bool selected;
        private BetterListViewGroup group;

        /// <summary>Sub-item 0 is the item's own text; the others fill the next columns.</summary>
        public BetterListViewSubItemCollection SubItems { get; } = new BetterListViewSubItemCollection();
        public BetterListViewImageAlignmentHorizontal AlignHorizontalImage { get; set; }
        public BetterListView ListView { get; internal set; }

        public BetterListViewItem()
        {
            SubItems.Changed = () => { foreach (BetterListViewSubItem s in SubItems) s.Item = this; Changed?.Invoke(); };
            SubItems.Add(new BetterListViewSubItem());
        }

        public BetterListViewItem(string text) : this()
        {
            Text = text;
        }

        public BetterListViewItem(Image image, string text) : this(text)
        {
            Image = image;
        }

        /// <summary>One text a column: the item's own, then its sub-items'.</summary>
        public BetterListViewItem(string[] texts) : this(texts.Length > 0 ? texts[0] : string.Empty)
        {
            foreach (string text in texts.Skip(1))
                SubItems.Add(text);
        }

        /// <summary>A copy with the same texts, image, key and tag, in no list.</summary>
        public BetterListViewItem Clone()
        {
            BetterListViewItem copy = new BetterListViewItem(SubItems.Select(s => s.Text).ToArray())
            {
                Image = Image, Name = Name, Key = Key, Tag = Tag, Font = Font, ForeColor = ForeColor, BackColor = BackColor,
                AlignHorizontalImage = AlignHorizontalImage
            };
            return copy;
        }

        public override string Text
        {
            get { return SubItems.Count > 0 ? SubItems[0].Text : string.Empty; }
            set { SubItems[0].Text = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; ListView?.ShowSelection(this); }
        }

        public BetterListViewGroup Group
        {
            get { return group; }
            set
            {
                group?.Items.Remove(this);
                group = value;
                if (group != null && !group.Items.Contains(this))
                    group.Items.Add(this);
                Changed?.Invoke();
            }
        }

        public BetterListViewItemBounds Bounds
        {
            get
            {
                Rectangle r = ListView?.NativeBounds(this) ?? Rectangle.Empty;
                // Outer and inner bounds are the same native row bounds in this stub; the real
                // control tells them apart.
                return new BetterListViewItemBounds { BoundsOuter = r, BoundsInner = r };
            }
        }

        public void EnsureVisible()
        {
            ListView?.NativeItem(this)?.EnsureVisible();
        }
    }

    public class BetterListViewColumnHeader : BetterListViewElementBase
    {
        private int width = 120;

        public BetterListViewColumnHeader() { }

        public TextAlignmentHorizontal AlignHorizontal { get; set; }
        public TextAlignmentVertical AlignVertical { get; set; }
        /// <summary>False keeps the user from dragging the column wider or narrower.</summary>
        public bool AllowResize { get; set; } = true;

        public BetterListViewColumnHeader(string text, int width)
        {
            Text = text;
            this.width = width;
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed?.Invoke(); }
        }
    }

    public class BetterListViewGroup : BetterListViewElementBase
    {
        public BetterListViewGroup() { }

        public BetterListViewGroup(string header)
        {
            Text = header;
        }

        public string Header
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The items shown under this group.</summary>
        public List<BetterListViewItem> Items { get; } = new List<BetterListViewItem>();
        /// <summary>
        /// Stored only; groups never collapse in this stub.
        /// </summary>
        public bool IsExpanded { get; set; } = true;
    }

    public class BetterListViewHitTestInfo
    {
        public BetterListViewItem ItemSelection { get; internal set; }
        public BetterListViewSubItem SubItem { get; internal set; }
        public Point MousePosition { get; internal set; }
    }

    public class BetterListViewSelectedItemsChangedEventArgs : EventArgs { }

    public class BetterListViewLabelEditEventArgs : EventArgs
    {
        public BetterListViewSubItem SubItem { get; internal set; }
        public string Label { get; set; }
    }

    public class BetterListViewLabelEditCancelEventArgs : BetterListViewLabelEditEventArgs
    {
        public bool CancelEdit { get; set; }
    }

    /// <summary>The native list the stand-in draws into.</summary>
    public class BetterListViewBase : ListView { }

    public class BetterListView : BetterListViewBase, ISupportInitialize
    {
        private readonly Dictionary<BetterListViewItem, ListViewItem> natives = new Dictionary<BetterListViewItem, ListViewItem>();
        private int updating;
        private bool syncing;
        private BetterListViewView view = BetterListViewView.Details;

        public new BetterListViewElementCollection<BetterListViewItem> Items { get; } = new BetterListViewElementCollection<BetterListViewItem>();
        public new BetterListViewColumnHeaderCollection Columns { get; } = new BetterListViewColumnHeaderCollection();
        public new BetterListViewElementCollection<BetterListViewGroup> Groups { get; } = new BetterListViewElementCollection<BetterListViewGroup>();

        public Color ForeColorItems { get { return ForeColor; } set { ForeColor = value; } }
        /// <summary>
        /// This and the plain properties below it are only stored in this stub and change nothing
        /// on screen, unlike in the real control.
        /// </summary>
        public ContentAlignment BackgroundImageAlignment { get; set; }
        public byte BackgroundImageOpacity { get; set; }
        public BetterListViewGroupHeaderBehavior GroupHeaderBehavior { get; set; }
        public Color ColorGridLines { get; set; }
        public bool AutoSizeItemsInDetailsView { get; set; }
        public BetterListViewScrollBarDisplayMode HScrollBarDisplayMode { get; set; }
        public BetterListViewLabelEditActivation LabelEditActivation { get; set; }
        /// <summary>
        /// The native list edits only the first column's text, so sub-items are never edited here,
        /// whatever this is set to.
        /// </summary>
        public BetterListViewLabelEditMode LabelEditModeSubItems { get; set; }
        public new BetterListViewHeaderStyle HeaderStyle
        {
            get { return base.HeaderStyle == ColumnHeaderStyle.None ? BetterListViewHeaderStyle.None : base.HeaderStyle == ColumnHeaderStyle.Nonclickable ? BetterListViewHeaderStyle.Nonclickable : BetterListViewHeaderStyle.Clickable; }
            set { base.HeaderStyle = value == BetterListViewHeaderStyle.None ? ColumnHeaderStyle.None : value == BetterListViewHeaderStyle.Nonclickable ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.Clickable; }
        }
        public new BetterListViewGridLines GridLines
        {
            get { return base.GridLines ? BetterListViewGridLines.Grid : BetterListViewGridLines.None; }
            // Vertical and Horizontal both turn on the full native grid, and the getter then gives
            // Grid; the real control draws only the chosen lines.
            set { base.GridLines = value != BetterListViewGridLines.None; }
        }

        public event BetterListViewSelectedItemsChangedEventHandler SelectedItemsChanged;
        public new event BetterListViewLabelEditCancelEventHandler BeforeLabelEdit;
        public new event BetterListViewLabelEditEventHandler AfterLabelEdit;

        public BetterListView()
        {
            base.View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
            LargeImageList = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth32Bit };
            SmallImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            Items.Changed = Rebuild;
            Columns.Changed = Rebuild;
            Groups.Changed = Rebuild;
            Columns.MakeDefault = () => new BetterListViewColumnHeader();
            base.SelectedIndexChanged += (sender, e) => ReadSelection();
            base.ColumnWidthChanging += (sender, e) =>
            {
                if (e.ColumnIndex < Columns.Count && !Columns[e.ColumnIndex].AllowResize)
                {
                    e.Cancel = true;
                    e.NewWidth = base.Columns[e.ColumnIndex].Width;
                }
            };
            base.BeforeLabelEdit += (sender, e) =>
            {
                var args = new BetterListViewLabelEditCancelEventArgs { SubItem = ItemOf(base.Items[e.Item])?.SubItems[0], Label = e.Label };
                BeforeLabelEdit?.Invoke(this, args);
                e.CancelEdit = args.CancelEdit;
            };
            base.AfterLabelEdit += (sender, e) =>
            {
                BetterListViewItem item = ItemOf(base.Items[e.Item]);
                var args = new BetterListViewLabelEditCancelEventArgs { SubItem = item?.SubItems[0], Label = e.Label };
                AfterLabelEdit?.Invoke(this, args);
                if (args.CancelEdit)
                    e.CancelEdit = true;
                else if (item != null && args.Label != null)
                    item.SubItems[0].Text = args.Label;
            };
        }

        public new BetterListViewView View
        {
            get { return view; }
            set
            {
                view = value;
                // Thumbnails has no native view here and shows as large icons, unlike the real
                // control, which draws thumbnails.
                base.View = value == BetterListViewView.Details ? System.Windows.Forms.View.Details
                    : value == BetterListViewView.SmallIcon ? System.Windows.Forms.View.SmallIcon
                    : value == BetterListViewView.List ? System.Windows.Forms.View.List
                    : value == BetterListViewView.Tile ? System.Windows.Forms.View.Tile
                    : System.Windows.Forms.View.LargeIcon;
            }
        }

        public new Size TileSize
        {
            get { return base.TileSize; }
            set
            {
                base.TileSize = value;
                int side = Math.Max(16, Math.Min(256, Math.Min(value.Width, value.Height)));
                LargeImageList.ImageSize = new Size(side, side);
                Rebuild();
            }
        }

        /// <summary>The selected items, in list order (a copy).</summary>
        public new BetterListViewElementCollection<BetterListViewItem> SelectedItems
        {
            get
            {
                var selected = new BetterListViewElementCollection<BetterListViewItem>();
                foreach (BetterListViewItem item in Items.Where(i => i.Selected).ToList())
                    selected.Add(item);
                for (int i = 0; i < selected.Count; i++)
                    selected[i].Index = Items.IndexOf(selected[i]);
                return selected;
            }
        }

        public new BetterListViewItem FocusedItem
        {
            get { return ItemOf(base.FocusedItem); }
            set { ListViewItem native = NativeItem(value); if (native != null) base.FocusedItem = native; }
        }

        public new void BeginUpdate()
        {
            updating++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            if (updating > 0)
                updating--;
            if (updating == 0)
                Rebuild();
            base.EndUpdate();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public new BetterListViewItem GetItemAt(int x, int y)
        {
            return ItemOf(base.GetItemAt(x, y));
        }

        public BetterListViewGroup GetGroupAt(Point location)
        {
            return GetItemAt(location.X, location.Y)?.Group;
        }

        public new BetterListViewHitTestInfo HitTest(Point location)
        {
            ListViewHitTestInfo native = base.HitTest(location);
            BetterListViewItem item = ItemOf(native.Item);
            BetterListViewSubItem subItem = null;
            if (item != null && native.SubItem != null)
            {
                int index = native.Item.SubItems.IndexOf(native.SubItem);
                if (index >= 0 && index < item.SubItems.Count)
                    subItem = item.SubItems[index];
            }
            return new BetterListViewHitTestInfo { ItemSelection = item, SubItem = subItem, MousePosition = location };
        }

        internal ListViewItem NativeItem(BetterListViewItem item)
        {
            ListViewItem native;
            return item != null && natives.TryGetValue(item, out native) ? native : null;
        }

        internal Rectangle NativeBounds(BetterListViewItem item)
        {
            ListViewItem native = NativeItem(item);
            return native != null && native.ListView != null ? native.Bounds : Rectangle.Empty;
        }

        internal void ShowSelection(BetterListViewItem item)
        {
            ListViewItem native = NativeItem(item);
            if (native != null && !syncing)
                native.Selected = item.Selected;
        }

        private static BetterListViewItem ItemOf(ListViewItem native)
        {
            return native?.Tag as BetterListViewItem;
        }

        private void ReadSelection()
        {
            if (syncing)
                return;
            syncing = true;
            foreach (KeyValuePair<BetterListViewItem, ListViewItem> pair in natives)
                pair.Key.Selected = pair.Value.Selected;
            syncing = false;
            SelectedItemsChanged?.Invoke(this, new BetterListViewSelectedItemsChangedEventArgs());
        }

        /// <summary>Shows the items, columns and groups again in the native list.</summary>
        private void Rebuild()
        {
            if (updating > 0 || syncing)
                return;
            syncing = true;
            base.BeginUpdate();
            base.Items.Clear();
            base.Groups.Clear();
            base.Columns.Clear();
            natives.Clear();
            LargeImageList.Images.Clear();
            SmallImageList.Images.Clear();
            foreach (BetterListViewColumnHeader column in Columns)
                base.Columns.Add(column.Text, column.Width);
            if (base.Columns.Count == 0)
                base.Columns.Add(string.Empty, Math.Max(120, ClientSize.Width - 4));
            var nativeGroups = new Dictionary<BetterListViewGroup, ListViewGroup>();
            foreach (BetterListViewGroup group in Groups)
            {
                ListViewGroup nativeGroup = new ListViewGroup(group.Text);
                nativeGroups[group] = nativeGroup;
                base.Groups.Add(nativeGroup);
            }
            foreach (BetterListViewItem item in Items)
            {
                item.ListView = this;
                ListViewItem native = new ListViewItem(item.Text) { Tag = item, Name = item.Name };
                for (int i = 1; i < item.SubItems.Count; i++)
                    native.SubItems.Add(item.SubItems[i].Text);
                if (item.Image != null)
                {
                    string key = LargeImageList.Images.Count.ToString();
                    LargeImageList.Images.Add(key, item.Image);
                    SmallImageList.Images.Add(key, item.Image);
                    native.ImageKey = key;
                }
                // Only the font is carried over; item fore and back colours and image alignment
                // are not shown in this stub.
                if (item.Font != null)
                    native.Font = item.Font;
                ListViewGroup nativeGroup;
                if (item.Group != null && nativeGroups.TryGetValue(item.Group, out nativeGroup))
                    native.Group = nativeGroup;
                natives[item] = native;
                base.Items.Add(native);
                native.Selected = item.Selected;
            }
            base.EndUpdate();
            syncing = false;
        }
    }
}
