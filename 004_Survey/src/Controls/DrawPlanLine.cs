/*
 * Keeps an ordered list of line vertices in a borderless form and tells subscribers whenever that
 * list changes or a row is picked. Each row shows a zero-based index, projected x and y to three
 * decimals, and latitude and longitude formatted in the current display unit. Its Tag holds the
 * same point as latitude and longitude stored in a PointXY's dNorth and dEast. Points come in
 * through AddPoint, which receives latitude and longitude, or through the Add, Insert and Library
 * buttons, which take x/y and convert them with xytoBL; Edit converts to x/y and back. Every
 * action that alters the rows, except Reset, ends with OnPointsChanged, which reads the Tags back
 * in row order and raises LinePointsChanged.
 */
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Survey.Controls
{
    internal partial class DrawPlanLine : Form
    {
        /// <summary>
        /// Subscribers receive every vertex at once, in the order the rows appear in the list.
        /// </summary>
        internal delegate void LinePointsChangedHandler(object sender, Collector.PointXY[] points);

        /// <summary>
        /// Subscribers receive the single point taken from the list's focused row.
        /// </summary>
        internal delegate void LinePointsSelectedHandler(object sender, Collector.PointXY point);

        /// <summary>
        /// Backing field for LinePointsChanged; while it is null, OnPointsChanged skips building
        /// the point array entirely.
        /// </summary>
        private DrawPlanLine.LinePointsChangedHandler LinePointsChangedEvent;

        /// <summary>
        /// Backing field for DataSaved, raised only from buttonSave_Click.
        /// </summary>
        private EventHandler _DataSaved;

        private DrawPlanLine.LinePointsSelectedHandler LinePointsSelectedEvent;

        /// <summary>
        /// Row currently painted with swapped colours, kept so the highlight can be undone when the
        /// selection moves; null until the first selection.
        /// </summary>
        private ListViewItem selectedItem;

        private IContainer components;

        private ListView listView1;

        private Button buttonDelete;

        private Button buttonEdit;

        private Button buttonClear;

        private ColumnHeader columnHeader1;

        private ColumnHeader columnHeader2;

        private ColumnHeader columnHeader3;

        private ColumnHeader columnHeader4;

        private ColumnHeader columnHeader5;

        private Button buttonInsert;

        private Button buttonAdd;

        private Button btnLibrary;

        /// <summary>
        /// The accessors read the current delegate, build the combined or reduced one, and publish
        /// it with a compare-and-swap. If another thread replaced the field in between, the swap
        /// returns that newer value and the loop retries from it, so concurrent subscribes and
        /// unsubscribes never drop a handler and need no lock.
        /// </summary>
        internal event DrawPlanLine.LinePointsChangedHandler LinePointsChanged
        {
            add
            {
                DrawPlanLine.LinePointsChangedHandler seenHandler = this.LinePointsChangedEvent;
                DrawPlanLine.LinePointsChangedHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    DrawPlanLine.LinePointsChangedHandler updatedHandler = (DrawPlanLine.LinePointsChangedHandler)Delegate.Combine(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<DrawPlanLine.LinePointsChangedHandler>(ref this.LinePointsChangedEvent, updatedHandler, expectedHandler);
                } while (seenHandler != expectedHandler);
            }
            remove
            {
                DrawPlanLine.LinePointsChangedHandler seenHandler = this.LinePointsChangedEvent;
                DrawPlanLine.LinePointsChangedHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    DrawPlanLine.LinePointsChangedHandler updatedHandler = (DrawPlanLine.LinePointsChangedHandler)Delegate.Remove(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<DrawPlanLine.LinePointsChangedHandler>(ref this.LinePointsChangedEvent, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap subscription loop as LinePointsChanged.
        /// </summary>
        internal event EventHandler DataSaved
        {
            add
            {
                EventHandler seenHandler = this._DataSaved;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Combine(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<EventHandler>(ref this._DataSaved, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
            remove
            {
                EventHandler seenHandler = this._DataSaved;
                EventHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Remove(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<EventHandler>(ref this._DataSaved, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap subscription loop as LinePointsChanged.
        /// </summary>
        internal event DrawPlanLine.LinePointsSelectedHandler LinePointsSelected
        {
            add
            {
                DrawPlanLine.LinePointsSelectedHandler seenHandler = this.LinePointsSelectedEvent;
                DrawPlanLine.LinePointsSelectedHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    DrawPlanLine.LinePointsSelectedHandler updatedHandler = (DrawPlanLine.LinePointsSelectedHandler)Delegate.Combine(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<DrawPlanLine.LinePointsSelectedHandler>(ref this.LinePointsSelectedEvent, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
            remove
            {
                DrawPlanLine.LinePointsSelectedHandler seenHandler = this.LinePointsSelectedEvent;
                DrawPlanLine.LinePointsSelectedHandler expectedHandler;
                do
                {
                    expectedHandler = seenHandler;
                    DrawPlanLine.LinePointsSelectedHandler updatedHandler = (DrawPlanLine.LinePointsSelectedHandler)Delegate.Remove(expectedHandler, value);
                    seenHandler = Interlocked.CompareExchange<DrawPlanLine.LinePointsSelectedHandler>(ref this.LinePointsSelectedEvent, updatedHandler, expectedHandler);
                }
                while (seenHandler != expectedHandler);
            }
        }

        internal DrawPlanLine()
        {
            this.InitializeComponent();
            // The theme runs after InitializeComponent so that it overrides the
            // SystemColors.Control background the designer code assigns.
            this.SetChartListTheme();
        }

        /// <summary>
        /// Only direct children are visited, and only exact Button and ListView types match, so
        /// subclasses and controls nested in containers keep their designer colours.
        /// </summary>
        private void SetChartListTheme()
        {
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (Control control2 in this.Controls)
            {
                if (control2.GetType() == typeof(Button))
                {
                    control2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    control2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                else if (control2.GetType() == typeof(ListView))
                {
                    ((ListView)control2).BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    ((ListView)control2).ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }

        /// <summary>
        /// Every row's Tag must hold a PointXY, or the cast throws. Rows are read in list order, so
        /// a row's position is its vertex position on the line.
        /// </summary>
        private void OnPointsChanged()
        {
            if (this.LinePointsChangedEvent != null)
            {
                List<Collector.PointXY> linePoints = new List<Collector.PointXY>();
                foreach (ListViewItem itm in this.listView1.Items)
                {
                    linePoints.Add((Collector.PointXY)itm.Tag);
                }
                this.LinePointsChangedEvent(this, linePoints.ToArray());
            }
        }

        /// <summary>
        /// The incoming point must already be latitude and longitude, because its dNorth and dEast
        /// are passed to BLtoxy. The index text is the row count before adding, so with three rows
        /// present the new row is labelled "3".
        /// </summary>
        public void AddPoint(Collector.PointXY point)
        {
            int count = this.listView1.Items.Count;
            ListViewItem listViewItem = new ListViewItem(count.ToString());
            double x = 0.0;
            double y = 0.0;
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref x, ref y);
            listViewItem.SubItems.AddRange(new string[]
            {
                x.ToString("0.000"),
                y.ToString("0.000"),
                Units.ToFormatCoord(point.dNorth, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true),
                Units.ToFormatCoord(point.dEast, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false)
            });
            // The Tag keeps the caller's latitude/longitude point rather than the projected x/y
            // shown in the columns.
            listViewItem.Tag = point;
            listViewItem.Selected = true;
            this.listView1.Items.Add(listViewItem);
            // Making the new row TopItem scrolls the list so that it is visible.
            this.listView1.TopItem = listViewItem;
            this.OnPointsChanged();
        }

        /// <summary>
        /// Rows are cleared without raising LinePointsChanged, so subscribers keep the previous
        /// points until the next change.
        /// </summary>
        internal void Reset()
        {
            this.listView1.Items.Clear();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                ListViewItem listViewItem = this.listView1.SelectedItems[0];
                Collector.PointXY pointXY = (Collector.PointXY)listViewItem.Tag;
                double north = 0.0;
                double east = 0.0;
                // The input dialog works in projected coordinates, so the stored
                // latitude/longitude is converted to x/y first. The dialog's result is then
                // converted back with xytoBL before it is stored.
                HiMaxSys.CurrentCoord.BLtoxy(pointXY.dNorth, pointXY.dEast, ref north, ref east);
                CoordInputForm coordInputForm = new CoordInputForm(new Collector.PointXY(north, east));
                // The dialog is anchored at the top centre of the list, in screen coordinates.
                coordInputForm.AnchorPoint = this.listView1.PointToScreen(new Point(this.listView1.Width / 2, 0));
                if (coordInputForm.ShowDialog() == DialogResult.OK)
                {
                    Collector.PointXY pos = coordInputForm.Pos;
                    double latitude = 0.0;
                    double longitude = 0.0;
                    HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref latitude, ref longitude);
                    // Sub-items 1 to 4 are the x, y, latitude and longitude columns; sub-item 0 is
                    // the index text and is left as it is.
                    listViewItem.SubItems[1].Text = pos.dNorth.ToString("0.000");
                    listViewItem.SubItems[2].Text = pos.dEast.ToString("0.000");
                    listViewItem.SubItems[3].Text = Units.ToFormatCoord(latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                    listViewItem.SubItems[4].Text = Units.ToFormatCoord(longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                    listViewItem.Tag = new Collector.PointXY(latitude, longitude);
                    this.OnPointsChanged();
                }
            }
        }

        /// <summary>
        /// Deletes the selected row and keeps the index labels contiguous. The rows after it are
        /// relabelled before the removal, so with rows 0–3 and row 1 deleted, old row 2 becomes "1"
        /// and old row 3 becomes "2".
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                int index = this.listView1.Items.IndexOf(this.listView1.SelectedItems[0]);
                for (int i = index + 1; i < this.listView1.Items.Count; i++)
                {
                    this.listView1.Items[i].Text = (i - 1).ToString();
                }
                this.listView1.Items.RemoveAt(index);
                // Selecting the first remaining row keeps a selection after a delete, which also
                // fires SelectedIndexChanged and its highlight and selection handling.
                if (this.listView1.Items.Count > 0)
                {
                    this.listView1.Items[0].Selected = true;
                }
                this.OnPointsChanged();
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Unlike Reset, this raises LinePointsChanged, here with an empty array.
            this.listView1.Items.Clear();
            this.OnPointsChanged();
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedIndices.Count > 0)
            {
                // The dialog is seeded with a default PointXY, whose coordinates are zero.
                CoordInputForm coordInputForm = new CoordInputForm(default(Collector.PointXY));
                coordInputForm.AnchorPoint = this.listView1.PointToScreen(new Point(this.listView1.Width / 2, 0));
                if (coordInputForm.ShowDialog() == DialogResult.OK)
                {
                    Collector.PointXY pos = coordInputForm.Pos;
                    double latitude = 0.0;
                    double longitude = 0.0;
                    HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref latitude, ref longitude);
                    ListViewItem item = new ListViewItem();
                    item.SubItems.AddRange(new string[]
                    {
                        pos.dNorth.ToString("0.000"),
                        pos.dEast.ToString("0.000"),
                        Units.ToFormatCoord(latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true),
                        Units.ToFormatCoord(longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false)
                    });
                    item.Tag = new Collector.PointXY(latitude, longitude);
                    item.Selected = true;
                    // The new row goes in at the selected row's index and pushes that row down.
                    // With four rows and row 2 selected, the new row is labelled "2" and the old
                    // rows 2 and 3 become 3 and 4.
                    int index = this.listView1.SelectedIndices[0];
                    item.Text = index.ToString();
                    this.listView1.Items.Insert(index, item);
                    // Every row after the insertion point is relabelled with its new position.
                    for (int i = index + 1; i < this.listView1.Items.Count; i++)
                    {
                        this.listView1.Items[i].Text = i.ToString();
                    }
                    this.listView1.TopItem = item;
                    this.OnPointsChanged();
                }
            }
        }

        /// <summary>
        /// Public so it can be invoked from outside the form; it only raises DataSaved with empty
        /// EventArgs.
        /// </summary>
        public void buttonSave_Click(object sender, EventArgs e)
        {
            if (this._DataSaved != null)
            {
                this._DataSaved(this, new EventArgs());
            }
        }

        /// <summary>
        /// Marks the selected row by swapping the list's foreground and background colours on it,
        /// after restoring the previously marked row to the list's normal colours.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.selectedItem != null)
            {
                this.selectedItem.ForeColor = this.listView1.ForeColor;
                this.selectedItem.BackColor = this.listView1.BackColor;
            }
            if (this.listView1.SelectedItems.Count > 0)
            {
                this.selectedItem = this.listView1.SelectedItems[0];
                this.selectedItem.ForeColor = this.listView1.BackColor;
                this.selectedItem.BackColor = this.listView1.ForeColor;
            }
            // The point comes from FocusedItem rather than the selection. This handler also runs
            // when the selection is cleared, and the event still fires as long as a row holds
            // focus.
            if (this.LinePointsSelectedEvent != null && this.listView1.FocusedItem != null)
            {
                this.LinePointsSelectedEvent(this, (Collector.PointXY)this.listView1.FocusedItem.Tag);
            }
        }

        /// <summary>
        /// Appends a point typed as x/y. It is converted to latitude/longitude for the Tag and the
        /// last two columns, and its index label is the row count before the add.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            CoordInputForm coordInputForm = new CoordInputForm(default(Collector.PointXY));
            coordInputForm.AnchorPoint = this.listView1.PointToScreen(new Point(this.listView1.Width / 2, 0));
            if (coordInputForm.ShowDialog() == DialogResult.OK)
            {
                Collector.PointXY pos = coordInputForm.Pos;
                double latitude = 0.0;
                double longitude = 0.0;
                HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref latitude, ref longitude);
                int count = this.listView1.Items.Count;
                ListViewItem listViewItem = new ListViewItem(count.ToString());
                listViewItem.SubItems.AddRange(new string[]
                {
                    pos.dNorth.ToString("0.000"),
                    pos.dEast.ToString("0.000"),
                    Units.ToFormatCoord(latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true),
                    Units.ToFormatCoord(longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false)
                });
                listViewItem.Tag = new Collector.PointXY(latitude, longitude);
                listViewItem.Selected = true;
                this.listView1.Items.Add(listViewItem);
                this.listView1.TopItem = listViewItem;
                this.OnPointsChanged();
            }
        }

        private void btnLibrary_Click(object sender, EventArgs e)
        {
            CoordLibraryForm coordLibraryForm = new CoordLibraryForm(false);
            coordLibraryForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // The dialog is placed at the list's left edge, at a height of the list's Bottom minus
            // the dialog's own height, converted from the list's coordinates to the screen.
            coordLibraryForm.Location = this.listView1.PointToScreen(new Point(0, this.listView1.Bottom - coordLibraryForm.Height));
            if (coordLibraryForm.ShowDialog() == DialogResult.OK)
            {
                CoordLib[] coordData = coordLibraryForm.CoordData;
                // Each library entry's Coord is treated as projected x/y and converted to
                // latitude/longitude, exactly as a typed point would be.
                for (int i = 0; i < coordData.Length; i++)
                {
                    Collector.PointXY pointXY = new Collector.PointXY(coordData[i].Coord.dNorth, coordData[i].Coord.dEast);
                    double latitude = 0.0;
                    double longitude = 0.0;
                    HiMaxSys.CurrentCoord.xytoBL(pointXY.dNorth, pointXY.dEast, ref latitude, ref longitude);
                    int count = this.listView1.Items.Count;
                    ListViewItem listViewItem = new ListViewItem(count.ToString());
                    listViewItem.SubItems.AddRange(new string[]
                    {
                        pointXY.dNorth.ToString("0.000"),
                        pointXY.dEast.ToString("0.000"),
                        Units.ToFormatCoord(latitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true),
                        Units.ToFormatCoord(longitude, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false)
                    });
                    listViewItem.Tag = new Collector.PointXY(latitude, longitude);
                    listViewItem.Selected = true;
                    this.listView1.Items.Add(listViewItem);
                    this.listView1.TopItem = listViewItem;
                }
                // One change notification covers the whole batch. It is raised after OK even if
                // the library returned no entries.
                this.OnPointsChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here; the controls are disposed
            // through the base Form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list and buttons from the form's resources and wires each button to its click
        /// handler. The list uses details view with full-row, single selection, which
        /// buttonEdit_Click and buttonDelete_Click rely on when they use only SelectedItems[0]. The
        /// form itself has no border, does not auto-scale and stays out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DrawPlanLine));
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.btnLibrary = new Button();
            this.buttonAdd = new Button();
            this.buttonClear = new Button();
            this.buttonInsert = new Button();
            this.buttonDelete = new Button();
            this.buttonEdit = new Button();
            base.SuspendLayout();
            this.listView1.AccessibleDescription = null;
            this.listView1.AccessibleName = null;
            componentResourceManager.ApplyResources(this.listView1, "listView1");
            this.listView1.BackgroundImage = null;
            this.listView1.Columns.AddRange(new ColumnHeader[]
            {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5
            });
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.columnHeader1, "columnHeader1");
            componentResourceManager.ApplyResources(this.columnHeader2, "columnHeader2");
            componentResourceManager.ApplyResources(this.columnHeader3, "columnHeader3");
            componentResourceManager.ApplyResources(this.columnHeader4, "columnHeader4");
            componentResourceManager.ApplyResources(this.columnHeader5, "columnHeader5");
            this.btnLibrary.AccessibleDescription = null;
            this.btnLibrary.AccessibleName = null;
            componentResourceManager.ApplyResources(this.btnLibrary, "btnLibrary");
            this.btnLibrary.BackgroundImage = null;
            this.btnLibrary.Font = null;
            this.btnLibrary.Name = "btnLibrary";
            this.btnLibrary.UseVisualStyleBackColor = true;
            this.btnLibrary.Click += new EventHandler(this.btnLibrary_Click);
            this.buttonAdd.AccessibleDescription = null;
            this.buttonAdd.AccessibleName = null;
            componentResourceManager.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.BackgroundImage = null;
            this.buttonAdd.Font = null;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonClear.AccessibleDescription = null;
            this.buttonClear.AccessibleName = null;
            componentResourceManager.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.BackgroundImage = null;
            this.buttonClear.Font = null;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            this.buttonInsert.AccessibleDescription = null;
            this.buttonInsert.AccessibleName = null;
            componentResourceManager.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.BackgroundImage = null;
            this.buttonInsert.Font = null;
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new EventHandler(this.buttonInsert_Click);
            this.buttonDelete.AccessibleDescription = null;
            this.buttonDelete.AccessibleName = null;
            componentResourceManager.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackgroundImage = null;
            this.buttonDelete.Font = null;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonEdit.AccessibleDescription = null;
            this.buttonEdit.AccessibleName = null;
            componentResourceManager.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.BackgroundImage = null;
            this.buttonEdit.Font = null;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            base.AccessibleDescription = null;
            base.AccessibleName = null;
            base.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, "$this");
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = null;
            base.Controls.Add(this.btnLibrary);
            base.Controls.Add(this.listView1);
            base.Controls.Add(this.buttonEdit);
            base.Controls.Add(this.buttonAdd);
            base.Controls.Add(this.buttonInsert);
            base.Controls.Add(this.buttonDelete);
            base.Controls.Add(this.buttonClear);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = null;
            base.Name = "DrawPlanLine";
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
        }
    }
}
