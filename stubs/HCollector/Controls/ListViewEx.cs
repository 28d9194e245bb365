// Stands in for the outside HCollector.Controls.ListViewEx (not shipped) as 042's chart list uses it:
// a details list whose cells, where made editable, are edited in place (double-click, Enter keeps,
// Esc drops) and report the change through SubItemChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    public partial class SubItemChangedEventArgs : EventArgs
    {
        public int row;
        public int col;
        public string content;

        public SubItemChangedEventArgs(int row, int col, string content)
        {
            this.row = row;
            this.col = col;
            this.content = content;
        }
    }

    public partial class ListViewEx : ListView
    {
        public delegate void SubItemChangedHandler(object sender, SubItemChangedEventArgs e);

        public event SubItemChangedHandler SubItemChanged;

        /// <summary>Whether cells after the first column may be edited.</summary>
        public bool AddSubItem { get; set; }

        // (row, column) pairs that may be edited; -1 stands for every row / column.
        private readonly List<Point> editable = new List<Point>();
        private TextBox editor;
        private int editRow, editCol;

        public void AddEditableCell(int row, int col)
        {
            editable.Add(new Point(row, col));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewHitTestInfo hit = HitTest(e.Location);
            if (hit.Item == null || hit.SubItem == null) return;
            int row = hit.Item.Index, col = hit.Item.SubItems.IndexOf(hit.SubItem);
            if (col > 0 && !AddSubItem) return;
            if (!editable.Exists(c => (c.X == -1 || c.X == row) && (c.Y == -1 || c.Y == col))) return;

            EndEdit(false);
            editRow = row;
            editCol = col;
            editor = new TextBox { Bounds = hit.SubItem.Bounds, Text = hit.SubItem.Text };
            editor.KeyDown += (s, k) =>
            {
                if (k.KeyCode == Keys.Enter) EndEdit(true);
                else if (k.KeyCode == Keys.Escape) EndEdit(false);
            };
            editor.LostFocus += (s, a) => EndEdit(true);
            Controls.Add(editor);
            editor.Focus();
        }

        private void EndEdit(bool keep)
        {
            TextBox box = editor;
            if (box == null) return;
            editor = null;
            Controls.Remove(box);
            box.Dispose();
            if (!keep || editRow >= Items.Count) return;
            ListViewItem.ListViewSubItem cell = Items[editRow].SubItems[editCol];
            if (cell.Text == box.Text) return;
            cell.Text = box.Text;
            SubItemChangedHandler h = SubItemChanged;
            if (h != null) h(this, new SubItemChangedEventArgs(editRow, editCol, box.Text));
        }
    }
}
