// Stand-in for the outside TreeListView control (namespace System.Windows.Forms) that 006's FileImportForm
// lists files in: a ListView whose rows are TreeListViewItem; only the members the callers use.
// Items show as a flat list (children of an item are kept, not drawn).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms
{
    public enum CheckBoxesTypes
    {
        None,
        Simple,
        Recursive
    }

    public enum TreeListViewExpandMethod
    {
        EntireItemDbleClick,
        IconDbleClick,
        None
    }

    public partial class TreeListView : ListView
    {
        private readonly TreeListViewItemCollection items;
        private CheckBoxesTypes checkBoxes = CheckBoxesTypes.None;

        public TreeListView()
        {
            View = View.Details;
            items = new TreeListViewItemCollection(this);
        }

        /// <summary>Root items of the list.</summary>
        public new TreeListViewItemCollection Items
        {
            get { return items; }
        }

        /// <summary>How many rows the list holds.</summary>
        public int ItemsCount
        {
            get { return base.Items.Count; }
        }

        /// <summary>
        /// Recursive only turns on plain checkboxes here; checking an item does not check its
        /// children, unlike the control.
        /// </summary>
        public new CheckBoxesTypes CheckBoxes
        {
            get { return checkBoxes; }
            set
            {
                checkBoxes = value;
                base.CheckBoxes = value != CheckBoxesTypes.None;
            }
        }

        public new TreeListViewItem[] CheckedItems
        {
            get { return base.Items.Cast<ListViewItem>().Where(i => i.Checked).OfType<TreeListViewItem>().ToArray(); }
        }

        /// <summary>
        /// The Comparer is kept but never applied, so rows stay in the order they were added; the
        /// control sorts them with it.
        /// </summary>
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }

        public TreeListViewExpandMethod ExpandMethod { get; set; }

        public bool ShowPlusMinus { get; set; }

        public TreeListViewItem GetTreeListViewItemFromIndex(int index)
        {
            return base.Items[index] as TreeListViewItem;
        }

        internal void AddRow(TreeListViewItem item)
        {
            base.Items.Add(item);
        }

        internal void RemoveRow(TreeListViewItem item)
        {
            base.Items.Remove(item);
        }

        internal void ClearRows()
        {
            base.Items.Clear();
        }
    }

    public partial class TreeListViewItem : ListViewItem
    {
        private readonly TreeListViewItemCollection items = new TreeListViewItemCollection(null);

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
        }

        /// <summary>Child items.</summary>
        public TreeListViewItemCollection Items
        {
            get { return items; }
        }
    }

    public partial class TreeListViewItemCollection : IEnumerable
    {
        private readonly TreeListView owner;
        private readonly List<TreeListViewItem> list = new List<TreeListViewItem>();

        public TreeListViewItemCollection(TreeListView owner)
        {
            this.owner = owner;
            Sortable = true;
        }

        public bool Sortable { get; set; }

        public int Count
        {
            get { return list.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return list[index]; }
        }

        public void Add(TreeListViewItem item)
        {
            list.Add(item);
            owner?.AddRow(item);
        }

        public void Remove(TreeListViewItem item)
        {
            list.Remove(item);
            owner?.RemoveRow(item);
        }

        public void Clear()
        {
            list.Clear();
            owner?.ClearRows();
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToList().GetEnumerator();
        }

        public partial class TreeListViewItemCollectionComparer : IComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }

            public int Compare(object x, object y)
            {
                int result = string.Compare(((ListViewItem)x).SubItems[Column].Text, ((ListViewItem)y).SubItems[Column].Text, StringComparison.CurrentCulture);
                return SortOrder == SortOrder.Descending ? -result : result;
            }
        }
    }
}
