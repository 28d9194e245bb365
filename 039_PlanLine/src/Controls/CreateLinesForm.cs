/*
 * Edits the ordered list of points for one planned line in a list view and reports every change
 * through events. Points come from AddPoint and AddLine calls, from coordinate-entry dialogs, or
 * from a coordinate library form. Each row keeps its PointXY in Tag, and its columns show the
 * values produced by BLtoxy plus the formatted coordinates. Every edit ends in OnPointsChanged,
 * which rebuilds the point array from the rows in order, raises LinePointsChanged and enables the
 * create button once the line type has enough points. The create button raises DataSaved with the
 * line and empties the list, and a combo box switches CurrentMode between Draw and Select.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using HCollector.Controls;
using HCollector.DataSturct;
using PlanLine.FunctionClass;
using Collector;
using SurveyLib;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using PlanLine.Properties;
using Survey.Controls;
using HCollector.FunctionClass;


namespace PlanLine.Controls
{
    /// <summary>
    /// The list view is the only store of points: row order is point order, and row text is the
    /// zero-based row number that each edit keeps contiguous.
    /// </summary>
    public class CreateLinesForm : SkinForm
    {
        #region 定义事件  
        /// <summary>
        /// Backing fields for the three events below. Methods here test these fields for null and
        /// invoke them directly, so no subscriber means nothing is raised.
        /// </summary>
        private LinePointsChangedHandler LinePointsChangedEvent;
        private EventHandler DataSavedEvent;
        private LinePointsSelectedHandler LinePointsSelectedEvent;

        /// <summary>
        /// Receives the full ordered point array after every change, not just the point that
        /// changed.
        /// </summary>
        public delegate void LinePointsChangedHandler(object sender, PointXY[] points);
        public event LinePointsChangedHandler LinePointsChanged
        {
            // A lock-free subscribe: read the current delegate, combine it with the new one, and
            // store it only if the field still holds what was read; otherwise retry with the newer
            // value, so a concurrent add or remove is never lost.
            add
            {
                LinePointsChangedHandler handler = LinePointsChangedEvent;
                LinePointsChangedHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    LinePointsChangedHandler newHandler = (LinePointsChangedHandler)Delegate.Combine(tempHandler, value);

                    handler = Interlocked.CompareExchange<LinePointsChangedHandler>(ref LinePointsChangedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
            // The same compare-and-retry loop as add, using Delegate.Remove; removing a handler
            // that was never added leaves the list as it was.
            remove
            {
                LinePointsChangedHandler handler = LinePointsChangedEvent;
                LinePointsChangedHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    LinePointsChangedHandler newHandler = (LinePointsChangedHandler)Delegate.Remove(tempHandler, value);

                    handler = Interlocked.CompareExchange<LinePointsChangedHandler>(ref LinePointsChangedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
        }
        public event EventHandler DataSaved
        {
            // Same compare-and-retry loop as LinePointsChanged, applied to DataSavedEvent.
            add
            {
                EventHandler handler = DataSavedEvent;
                EventHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    EventHandler newHandler = (EventHandler)Delegate.Combine(tempHandler, value);

                    handler = Interlocked.CompareExchange<EventHandler>(ref DataSavedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
            remove
            {
                EventHandler handler = DataSavedEvent;
                EventHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    EventHandler newHandler = (EventHandler)Delegate.Remove(tempHandler, value);

                    handler = Interlocked.CompareExchange<EventHandler>(ref DataSavedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
        }
        /// <summary>
        /// Receives the point stored on the focused row when the list selection changes.
        /// </summary>
        public delegate void LinePointsSelectedHandler(object sender, PointXY point);
        public event LinePointsSelectedHandler LinePointsSelected
        {
            // Same compare-and-retry loop as LinePointsChanged, applied to
            // LinePointsSelectedEvent.
            add
            {
                LinePointsSelectedHandler handler = LinePointsSelectedEvent;
                LinePointsSelectedHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    LinePointsSelectedHandler newHandler = (LinePointsSelectedHandler)Delegate.Combine(tempHandler, value);

                    handler = Interlocked.CompareExchange<LinePointsSelectedHandler>(ref LinePointsSelectedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
            remove
            {
                LinePointsSelectedHandler handler = LinePointsSelectedEvent;
                LinePointsSelectedHandler tempHandler;
                do
                {
                    tempHandler = handler;

                    LinePointsSelectedHandler newHandler = (LinePointsSelectedHandler)Delegate.Remove(tempHandler, value);

                    handler = Interlocked.CompareExchange<LinePointsSelectedHandler>(ref LinePointsSelectedEvent, newHandler, tempHandler);
                } while (handler != tempHandler);
            }
        }
        #endregion 定义事件  

        #region 定义枚举类型
        /// <summary>
        /// Index 0 of comboBoxMode maps to Draw; every other index maps to Select.
        /// </summary>
        public enum Mode
        {
            Draw = 0,
            Select = 1
        }
        #endregion 定义枚举类型

        #region 定义字段
        /// <summary>
        /// A public copy of the line type, taken in the constructor and not changed later in this
        /// form.
        /// </summary>
        public DrawLineOperation DrawModel;
        /// <summary>
        /// Static, so all instances share it; each constructor overwrites it, and Init reads it, so
        /// the most recently built form decides what Init sees.
        /// </summary>
        public static PlanLineCls planLineCls = new PlanLineCls();
        /// <summary>
        /// The per-instance line. OnPointsChanged uses its type for the enable rule, and DataSaved
        /// sends it as the sender.
        /// </summary>
        private PlanLineCls ownLine;
        /// <summary>
        /// The row currently drawn with swapped colors, kept so its colors can be restored when the
        /// selection moves.
        /// </summary>
        private ListViewItem selectedItem;
        private Mode currentMode = Mode.Draw;
        #endregion 定义字段

        #region 定义属性
        /// <summary>
        /// Read-only; only comboBoxMode_SelectedIndexChanged changes the mode.
        /// </summary>
        public Mode CurrentMode
        {
            get { return currentMode; }
        }
        #endregion 定义属性
        #region 事件处理函数
        /// <summary>
        /// InitializeComponent must run first, because Init and the theming below work on the
        /// designer-created controls.
        /// </summary>
        public CreateLinesForm(PlanLineCls plc)
        {
            InitializeComponent();
            planLineCls = plc;
            ownLine = plc;
            DrawModel = plc.LineType;
            // Init reads the static planLineCls, so it must follow the assignment above.
            Init();
            buttonCreate.BackColor = HiMaxSys.themestyle.Button_backcolor;
            buttonCreate.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            comboBoxMode.BackColor = HiMaxSys.themestyle.Button_backcolor;
            comboBoxMode.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            panel3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panel3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            panel1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panel1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            panelParam.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panelParam.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // buttonCreate's colors are set again here, so it ends with the background color
            // rather than the button color.
            buttonCreate.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            buttonCreate.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Buttons in panel1 get the button color and every other child gets the background
            // color. Only direct children of panel1 are visited.
            foreach (Control ctl in this.panel1.Controls)
            {
                if (ctl is Button)
                {
                    ctl.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                else
                {
                    ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }
        /// <summary>
        /// Picks the title and parameter editor from the line type and casts the line to the
        /// matching subclass. For any other type the title is left as is and no editor is added.
        /// </summary>
        private void Init()
        {
            UserControl uc = null;
            switch (planLineCls.LineType)
            {
                case DrawLineOperation.DoParallelLine:
                    this.Text = Resources.StringParalleLayout;
                    uc = new UcParalleLineParameter((ParalleLine)planLineCls);
                    break;
                case DrawLineOperation.DoAreaLine:
                    this.Text = Resources.StringAreaLayout;
                    uc = new UcAreaLineParameter((AreaLine)planLineCls);
                    break;
                case DrawLineOperation.DoVerticlalLine:
                    this.Text = Resources.StringVerticlaLayout;
                    uc = new UcVerticlaLineParameter((VerticlaLine)planLineCls);
                    break;
                case DrawLineOperation.DoChannelLine:
                    this.Text = Resources.StringChannelLayout;
                    uc = new UcChannelLineParameter((ChannelLine)planLineCls);
                    break;
            }
            if (uc != null)
                this.panelParam.Controls.Add(uc);
            // Setting index 0 raises comboBoxMode_SelectedIndexChanged, which was wired in
            // InitializeComponent, so the mode becomes Draw and OnPointsChanged runs on the empty
            // list, leaving buttonCreate disabled.
            comboBoxMode.SelectedIndex = 0;
        }

        #region public
        /// <summary>
        /// Appends one point. The row number is the count before the add, so a list of 3 rows gets
        /// row "3".
        /// </summary>
        public void AddPoint(PointXY point)//添加单点
        {
            ListViewItem lvItem;
            double north, east;
            int count;
            count = listView1.Items.Count;
            lvItem = new ListViewItem(count.ToString());
            north = 0.0;
            east = 0.0;
            // Columns 1 and 2 show north and east as produced by BLtoxy with four decimals, and
            // columns 3 and 4 show the stored point formatted in the current coordinate unit.
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref north, ref east);
            lvItem.SubItems.AddRange(new string[] { north.ToString("N4"), east.ToString("N4"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
            lvItem.Tag = point;
            // The list allows only one selection, so selecting the new row deselects the others;
            // TopItem scrolls it into view.
            lvItem.Selected = true;
            listView1.Items.Add(lvItem);
            listView1.TopItem = lvItem;
            OnPointsChanged();
        }
        /// <summary>
        /// Replaces the whole list with the line's points and raises LinePointsChanged once at the
        /// end, not once per point.
        /// </summary>
        public void AddLine(Line line)//添加一条线
        {
            PointXY[] points;
            int i;
            PointXY point;
            ListViewItem lvItem;
            double north, east;
            int rowNumber;
            listView1.Items.Clear();//为加载做准备
            points = line.LinePoints;
            for (i = 0; i < points.Length; i++)
            {
                point = points[i];
                rowNumber = listView1.Items.Count;
                lvItem = new ListViewItem(rowNumber.ToString());
                north = 0.0;
                east = 0.0;
                HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref north, ref east);
                lvItem.SubItems.AddRange(new string[] { north.ToString("N4"), east.ToString("N4"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
                lvItem.Tag = point;
                // With single selection, each new row takes the selection, so the last point ends
                // up selected.
                lvItem.Selected = true;
                listView1.Items.Add(lvItem);
            }
            OnPointsChanged();
        }
        #endregion

        /// <summary>
        /// Rebuilds the point array from each row's Tag in list order and publishes it. It also
        /// sets buttonCreate: an area line needs at least 3 points and the other three types need
        /// at least 2. For any other line type the button's state is left unchanged.
        /// </summary>
        private void OnPointsChanged()//确认已添加点
        {
            List<PointXY> points;
            points = new List<PointXY>();
            foreach (ListViewItem item in listView1.Items)
            {
                points.Add((PointXY)item.Tag);
            }
            if (LinePointsChangedEvent != null)
            {
                LinePointsChangedEvent(this, points.ToArray());
            }
            switch (ownLine.LineType)
            {
                case DrawLineOperation.DoAreaLine:
                    buttonCreate.Enabled = points.Count > 2;
                    break;
                case DrawLineOperation.DoChannelLine:
                case DrawLineOperation.DoParallelLine:
                case DrawLineOperation.DoVerticlalLine:
                    buttonCreate.Enabled = points.Count > 1;
                    break;
            }
        }
        /// <summary>
        /// Edits the first selected row. The stored point goes through BLtoxy to prefill the
        /// dialog, and the entered north/east go back through xytoBL to form the new Tag. Cancel
        /// leaves the row untouched, and the row number never changes.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            ListViewItem lvItem;
            PointXY point;
            double north, east;
            CoordInputForm ip;
            PointXY pos;
            double j, h;
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show(Resources.StrSelectNull);
                return;
            }
            lvItem = listView1.SelectedItems[0];
            point = (PointXY)lvItem.Tag;
            north = 0.0;
            east = 0.0;
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref north, ref east);
            ip = new CoordInputForm(new PointXY(north, east));
            ip.AnchorPoint = listView1.PointToScreen(new Point(listView1.Width / 2, 0));
            if (ip.ShowDialog() == DialogResult.OK)
            {
                pos = ip.Pos;
                j = 0.0;
                h = 0.0;
                HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref j, ref h);
                // Indexes 1 to 4 are the data columns; index 0 is the row-number text.
                lvItem.SubItems[1].Text = pos.dNorth.ToString("N4");
                lvItem.SubItems[2].Text = pos.dEast.ToString("N4");
                lvItem.SubItems[3].Text = j.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                lvItem.SubItems[4].Text = h.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                lvItem.Tag = new PointXY(j, h);
                OnPointsChanged();
            }
        }
        /// <summary>
        /// Removes the selected row and keeps the numbering contiguous.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index, j;
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show(Resources.StrSelectNull);
                return;
            }
            index = listView1.Items.IndexOf(listView1.SelectedItems[0]);
            // Following rows are renumbered before the removal, each to its index minus one. For
            // example, deleting row 2 of rows 0 to 4 relabels rows 3 and 4 as "2" and "3".
            for (j = index + 1; j < listView1.Items.Count; j++)
            {
                listView1.Items[j].Text = (j - 1).ToString();
            }
            listView1.Items.RemoveAt(index);
            // Moves the selection to the first row so that Edit, Delete and Insert stay usable
            // without reselecting.
            if (listView1.Items.Count > 0)
            {
                listView1.Items[0].Selected = true;
            }
            OnPointsChanged();
        }
        /// <summary>
        /// Clears every point; OnPointsChanged then sends an empty array and disables buttonCreate.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            OnPointsChanged();
        }
        /// <summary>
        /// Inserts a new point before the selected row. The dialog starts from a default point, not
        /// from the selected row.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            CoordInputForm ip;
            PointXY point, pos;
            double north, east;
            ListViewItem lvItem;
            int selectedIndex, i;
            if (listView1.SelectedIndices.Count <= 0)
            {
                MessageBox.Show(Resources.StrSelectNull);
                return;
            }
            point = default(PointXY);
            ip = new CoordInputForm(point);
            ip.AnchorPoint = listView1.PointToScreen(new Point(listView1.Width / 2, 0));
            if (ip.ShowDialog() == DialogResult.OK)
            {
                pos = ip.Pos;
                north = 0.0;
                east = 0.0;
                HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref north, ref east);
                lvItem = new ListViewItem();
                lvItem.SubItems.AddRange(new string[] { pos.dNorth.ToString("N4"), pos.dEast.ToString("N4"), north.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), east.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
                lvItem.Tag = new PointXY(north, east);
                lvItem.Selected = true;
                // The new row takes the selected row's index, pushing that row down. Rows after it
                // are renumbered to their new index; for example, inserting at 1 in rows 0 to 3
                // relabels the old rows 1 to 3 as 2 to 4.
                selectedIndex = listView1.SelectedIndices[0];
                lvItem.Text = selectedIndex.ToString();
                listView1.Items.Insert(selectedIndex, lvItem);
                for (i = selectedIndex + 1; i < listView1.Items.Count; i++)
                {
                    listView1.Items[i].Text = i.ToString();
                }
                listView1.TopItem = lvItem;
                OnPointsChanged();
            }
        }
        /// <summary>
        /// Wired to buttonCreate's Click. Only with a DataSaved subscriber does it hand over
        /// ownLine, then empty the list and re-publish, which disables buttonCreate. With no
        /// subscriber, the list is kept.
        /// </summary>
        public void buttonSave_Click(object sender, EventArgs e)
        {
            if (DataSavedEvent != null)
            {
                DataSavedEvent(ownLine, new EventArgs());
                listView1.Items.Clear();
                OnPointsChanged();
            }
        }
        /// <summary>
        /// Highlights the selected row by swapping its fore and back colors and restores the
        /// previous one. It then reports the focused row's point, which can happen even when the
        /// change was a deselection.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)//选择动作处理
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
            if (this.LinePointsSelectedEvent != null && this.listView1.FocusedItem != null)
            {
                this.LinePointsSelectedEvent(this, (PointXY)this.listView1.FocusedItem.Tag);
            }
        }
        /// <summary>
        /// Appends a point typed in the dialog. The row takes the typed north/east as text, and the
        /// Tag takes the xytoBL result.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            CoordInputForm ip;
            PointXY point, pos;
            double north, east;
            ListViewItem lvItem;
            int count;
            point = default(PointXY);
            ip = new CoordInputForm(point);
            ip.AnchorPoint = listView1.PointToScreen(new Point(listView1.Width / 2, 0));
            if (ip.ShowDialog() == DialogResult.OK)
            {
                pos = ip.Pos;
                north = 0.0;
                east = 0.0;
                HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref north, ref east);
                count = listView1.Items.Count;
                lvItem = new ListViewItem(count.ToString());
                lvItem.SubItems.AddRange(new string[] { pos.dNorth.ToString("N4"), pos.dEast.ToString("N4"), north.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), east.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
                lvItem.Tag = new PointXY(north, east);
                lvItem.Selected = true;
                listView1.Items.Add(lvItem);
                listView1.TopItem = lvItem;
                OnPointsChanged();
            }
        }
        /// <summary>
        /// Index 0 selects Draw and republishes the current points. Any other index only switches
        /// to Select, with no event.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxMode.SelectedIndex != 0)
            {
                currentMode = Mode.Select;
            }
            else
            {
                currentMode = Mode.Draw;
                OnPointsChanged();
            }
        }
        /// <summary>
        /// 图库按钮事件
        /// </summary>
        private void btnLibrary_Click(object sender, EventArgs e)
        {
            // Places the dialog from a point computed in list-view screen coordinates, using the
            // list's bottom edge and the dialog's height.
            HCollector.Controls.CoordLibraryForm lib = new HCollector.Controls.CoordLibraryForm(false);
            lib.FormBorderStyle = FormBorderStyle.FixedDialog;
            lib.Location = listView1.PointToScreen(new Point(0, listView1.Bottom - lib.Height));

            //显示定位对话框
            if (lib.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Appends every coordinate chosen in the library dialog, then raises
                // LinePointsChanged once after the loop. Columns 1 and 2 show the library
                // coordinate as stored, and the Tag holds its xytoBL result.
                PointXY point = default(PointXY);
                //获取选择后的目标数据
                HCollector.DataSturct.CoordLib[] coordData = lib.CoordData;

                //遍历加载图库数据
                for (int i = 0; i < coordData.Length; i++)
                {
                    HiMaxSys.CurrentCoord.xytoBL(coordData[i].Coord.dNorth, coordData[i].Coord.dEast, ref point.dNorth, ref point.dEast);
                    ListViewItem lvItem = new ListViewItem((listView1.Items.Count).ToString());
                    lvItem.SubItems.AddRange(new string[] { coordData[i].Coord.dNorth.ToString("N4"), coordData[i].Coord.dEast.ToString("N4"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
                    lvItem.Tag = point;
                    lvItem.Selected = true;
                    listView1.Items.Add(lvItem);
                    listView1.TopItem = lvItem;
                }
                OnPointsChanged();
            }
        }
     
        #endregion 事件处理函数

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panelParam;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Button btnLibrary;

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies localized layout and text from resources. The list is a
        /// single-select details view with a row-number column and four data columns, and the combo
        /// box has two entries. It also wires every handler above; buttonCreate's Click goes to
        /// buttonSave_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLinesForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.btnLibrary = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelParam = new System.Windows.Forms.Panel();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.comboBoxMode);
            this.panel1.Controls.Add(this.btnLibrary);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.buttonInsert);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Name = "panel1";
            // 
            // comboBoxMode
            // 
            resources.ApplyResources(this.comboBoxMode, "comboBoxMode");
            this.comboBoxMode.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxMode.Items"),
            resources.GetString("comboBoxMode.Items1")});
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // btnLibrary
            // 
            resources.ApplyResources(this.btnLibrary, "btnLibrary");
            this.btnLibrary.Name = "btnLibrary";
            this.btnLibrary.UseVisualStyleBackColor = true;
            this.btnLibrary.Click += new System.EventHandler(this.btnLibrary_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panelParam);
            this.panel3.Controls.Add(this.buttonCreate);
            this.panel3.Name = "panel3";
            // 
            // panelParam
            // 
            resources.ApplyResources(this.panelParam, "panelParam");
            this.panelParam.Name = "panelParam";
            // 
            // buttonCreate
            // 
            resources.ApplyResources(this.buttonCreate, "buttonCreate");
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // CreateLinesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateLinesForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
