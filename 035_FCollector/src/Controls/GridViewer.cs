/*
 * Extends the WinForms DataGridView into a table viewer that keeps the user's selection and scroll
 * position when its data is reloaded. Callers either build columns with the SetHeader overloads
 * and append rows, or pass a DisplayDataTable to SetDataDisplay, SetDataNewDisplay or SetFlowSum,
 * which build a string-typed DataTable and bind it. The mouse overrides keep the selections list
 * in step with the cells the user picks, and OnScroll records the latest scroll values. After each
 * rebind, ResetSelection and ResetShowIndex apply that saved state to the new rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public class GridViewer : DataGridView
    {
        #region 公开变量

        /// <summary>
        /// The setter adds one column per entry at once through SetHeader, using whatever HeadWidth
        /// holds at that moment. Assign HeadWidth first, with at least as many entries as the
        /// header array.
        /// </summary>
        public string[] GridHeader
        {
            get => m_GridHeader;
            set
            {
                m_GridHeader = value;
                SetHeader(m_GridHeader, m_HeadWidth);
            }
        }

        /// <summary>
        /// Only stored here; assigning it later does not resize columns that already exist.
        /// </summary>
        public int[] HeadWidth
        {
            get => m_HeadWidth;
            set => m_HeadWidth = value;
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Stores row and column indexes rather than cell objects, so the positions outlive a
        /// DataSource swap. After a reload, entries may point outside the new table.
        /// </summary>
        private List<CellPosition> selections; //选中的单元格集合
        /// <summary>
        /// Written only by OnScroll and read by ResetShowIndex; it starts at 0.
        /// </summary>
        private int rowShowIndex; //行显示指针
        /// <summary>
        /// Assigned only in the constructor, so in practice it means ResetShowIndex needs at least
        /// two columns before it does anything.
        /// </summary>
        private int columnShowIndex; //列显示指针
        private int horizontalScroll; //水平滚动距离
        #endregion

        #region 字段

        private string[] m_GridHeader;
        private int[] m_HeadWidth;
        private System.ComponentModel.IContainer components;

        #endregion

        #region 构造函数
        public GridViewer()
        {
            InitializeComponent();
            InitializeParam();
            // Double buffering reduces flicker when selections are reapplied on every mouse move.
            // UpdateStyles makes the new style bits take effect now.
            SetStyle(ControlStyles.DoubleBuffer
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
            selections = new List<CellPosition>();
            columnShowIndex = 1;
        }

        /// <summary>
        /// A grid owned by a designer container, which disposes it with itself.
        /// </summary>
        public GridViewer(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        #endregion

        #region 公开方法
        //清除选中单元格
        public void ResetSelection()
        {
            // Checking Cells.Count > 1 makes sure both indexes 0 and 1 exist before the two cells
            // are deselected.
            if (Rows.Count > 0 && Rows[0].Cells.Count > 1 && Rows[0].Cells[1] != null)
            {
                //清理第一行前两个单元格的选中状态
                Rows[0].Cells[1].Selected = false;
                Rows[0].Cells[0].Selected = false;
            }

            // Restores every saved position. For example, a saved (row 12, col 3) is skipped if
            // the new table has only 10 rows.
            foreach (CellPosition cell in selections)
            {
                //防止裁剪导致溢出
                if (cell.RowIndex < 0 || cell.RowIndex >= Rows.Count || cell.ColumnIndex < 0 || cell.ColumnIndex >= Columns.Count) continue;

                Rows[cell.RowIndex].Cells[cell.ColumnIndex].Selected = true;
            }
        }

        //重置水平滚动宽度和滚动条显示指针
        public void ResetShowIndex()
        {
            // Both the horizontal offset and the row restore are skipped when the saved row is out
            // of range. For example, a saved row of 40 in a 30-row table leaves the scroll
            // position unchanged.
            if (Rows.Count > rowShowIndex && Columns.Count > columnShowIndex)
            {
                HorizontalScrollingOffset = horizontalScroll;

                //滚动条未初始化时不设置
                if (FirstDisplayedScrollingRowIndex >= 0)
                {
                    // The value comes from the vertical ScrollEventArgs.NewValue that OnScroll
                    // recorded.
                    FirstDisplayedScrollingRowIndex = rowShowIndex;
                }
            }
        }

        //设置数据
        public void SetDataDisplay(DisplayDataTable data)
        {
            // Every column is typed as string, so each row array must have no more values than
            // there are header items.
            var table = new DataTable();
            var headerItems = data.HeaderData;
            foreach (var item in headerItems)
            {
                table.Columns.Add(item, typeof(string));
            }

            var dataRow = data.rowDataArray;
            foreach (var row in dataRow)
            {
                if (row != null)
                {
                    table.Rows.Add(row);
                }
            }
            // Setting DataSource replaces the grid's rows and columns, so the saved selection and
            // scroll are applied only after binding.
            DataSource = table;
            ResetSelection();
            ResetShowIndex();
        }

        /// <summary>
        /// Works like SetDataDisplay, and also makes each column read-only, sets per-column widths
        /// and tooltips, and turns off sorting.
        /// </summary>
        public void SetDataNewDisplay(DisplayDataTable data)
        {
            var table = new DataTable();
            var headerItems = data.HeaderData;
            foreach (var item in headerItems)
            {
                table.Columns.Add(item, typeof(string));
            }

            var dataRow = data.rowDataArray;
            foreach (var row in dataRow)
            {
                if (row != null)
                {
                    table.Rows.Add(row);
                }
            }
            DataSource = table;

            for (var i = 0; i < table.Columns.Count; i++)
            {
                // A width or tooltip is applied only where both arrays and the grid have that
                // index. Extra columns keep their default width.
                if (i >= data.HeaderWidth.Length || i >= Columns.Count)
                {
                    continue;
                }

                //设置列宽
                Columns[i].Width = data.HeaderWidth[i];
                Columns[i].ReadOnly = true;

                if (data.TooltipList == null || i >= data.TooltipList.Length || Columns[i] == null)
                {
                    continue;
                }

                //设置提示
                Columns[i].ToolTipText = data.TooltipList[i];
            }
            ResetSelection();
            ResetShowIndex();

            // Sorting is turned off after the selection is restored. A sorted view would no longer
            // match the saved row indexes.
            for (var i = 0; i < Columns.Count; i++)
            {
                //设置不排序
                Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        //设置表格数据列头
        public void SetHeader(string[] data)
        {
            // Appends to the existing columns without clearing them. Calling this twice doubles
            // the header.
            for (var i = 0; i < data.Length; i++)
            {
                var header = "列名_" + i;
                string headerText = data[i];
                Columns.Add(header, headerText);
            }
        }

        //设置表格数据列头
        public void SetHeader(string[] data, int[] width)
        {
            if (data != null)
            {

                for (var i = 0; i < data.Length; i++)
                {
                    var header = "列名_" + i;
                    string headerText = data[i];
                    Columns.Add(header, headerText);
                }
                DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Widths are applied by absolute index from 0, so they land on the new columns
                // only when the grid had no columns before. width needs at least data.Length
                // entries.
                for (int i = 0; i < data.Length; i++)
                {
                    Columns[i].Width = width[i];
                }
            }
        }

        //设置表格数据列头
        public void SetHeader(string[] data, int[] width, string[] tooltipList)
        {
            if (data != null)
            {

                for (var i = 0; i < data.Length; i++)
                {
                    var header = "列名_" + i;
                    string headerText = data[i];
                    Columns.Add(header, headerText);
                }
                DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                for (int i = 0; i < data.Length; i++)
                {
                    Columns[i].Width = width[i];

                    // Tooltips are optional per column. A shorter tooltipList leaves the remaining
                    // columns without a tooltip.
                    if (i < tooltipList.Length)
                    {
                        //设置提示
                        Columns[i].ToolTipText = tooltipList[i];
                    }
                }
            }
        }

        // 新增数据
        public void AddRowData(string[] data)
        {
            // Works only on an unbound grid built with SetHeader. A grid whose DataSource is set
            // rejects programmatic Rows.Add.
            Rows.Add(data);
        }

        //设置统计表
        public void SetFlowSum(DisplayDataTable data)
        {
            // Builds and binds the table in the same way as SetDataDisplay.
            var table = new DataTable();
            var headerItems = data.HeaderData;
            foreach (var item in headerItems)
            {
                table.Columns.Add(item, typeof(string));
            }

            var dataRow = data.rowDataArray;
            foreach (var row in dataRow)
            {
                // Each row's values are spread across the table's columns.
                if (row != null)
                {
                    table.Rows.Add(row);
                }
            }

            DataSource = table;
            ResetSelection();
            ResetShowIndex();
        }
        #endregion

        #region 一些私有处理

        //初始化某些参数
        private void InitializeParam()
        {
            //不可调整列头高度
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //设置居中
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        //拖拽滚动条
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                // For vertical scrolling, the new value is kept as a row index for
                // FirstDisplayedScrollingRowIndex.
                rowShowIndex = e.NewValue;
            }
            else if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                horizontalScroll = e.NewValue;
            }
        }

        //单元格点击
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            // Replaces the saved list with a snapshot of whatever the grid now reports as
            // selected, including Ctrl and Shift multi-selections.
            selections.Clear();
            for (var i = 0; i < SelectedCells.Count; i++)
            {
                selections.Add(new CellPosition
                {
                    ColumnIndex = SelectedCells[i].ColumnIndex,
                    RowIndex = SelectedCells[i].RowIndex
                });
            }
        }

        //单元格鼠标按键点击
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            // A right click selects the cell under the pointer, which the grid does not do on its
            // own for the right button.
            if (e.Button == MouseButtons.Right)
            {
                //检查是否按着ctrl键
                if ((ModifierKeys & Keys.Control) != Keys.Control)
                {
                    ClearSelection();
                }

                // With Ctrl held, the grid keeps its earlier selection, but the saved list still
                // holds only the clicked cell. After a reload, only that cell is restored. A click
                // on a header gives index -1, which ResetSelection skips.
                selections.Clear();
                selections.Add(new CellPosition
                {
                    ColumnIndex = e.ColumnIndex,
                    RowIndex = e.RowIndex
                });
                ResetSelection();
            }
        }

        //双击
        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);

            // Double-clicking a column header (row -1) changes nothing except putting the saved
            // selection back.
            if (e.RowIndex == -1)
            {
                ResetSelection();
                return;
            }

            //左键双击选中整行
            if (e.Button == MouseButtons.Left)
            {
                selections.Clear();
                if (SelectedCells.Count != 0)
                {
                    // Adds every column of each selected cell's row. Two selected cells in the
                    // same 5-column row add 10 entries, and the duplicates just set Selected
                    // twice.
                    for (var i = 0; i < SelectedCells.Count; i++)
                    {
                        for (var j = 0; j < Columns.Count; j++)
                        {
                            selections.Add(new CellPosition
                            {
                                ColumnIndex = j,
                                RowIndex = SelectedCells[i].RowIndex
                            });
                        }
                    }
                }
            }

            //右键双击选中整列
            if (e.Button == MouseButtons.Right)
            {
                selections.Clear();
                if (SelectedCells.Count != 0)
                {
                    // Adds every row of each selected cell's column, building whole-column
                    // selections the same way the left button builds rows.
                    for (var i = 0; i < SelectedCells.Count; i++)
                    {
                        for (var j = 0; j < Rows.Count; j++)
                        {
                            selections.Add(new CellPosition
                            {
                                ColumnIndex = SelectedCells[i].ColumnIndex,
                                RowIndex = j
                            });
                        }
                    }
                }
            }

            // A double-click with any other button leaves the list unchanged and just reapplies
            // it.
            ResetSelection();
        }

        //鼠标移动
        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseMove(e);
            // Re-snapshotting on every move keeps the list in step while the user drag-selects.
            selections.Clear();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                selections.Add(new CellPosition
                {
                    ColumnIndex = cell.ColumnIndex,
                    RowIndex = cell.RowIndex
                });
            }

            ResetSelection();
        }

        //列头被点击
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);

            //检查是否按下ctrl键
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                ClearSelection();
            }

            selections.Clear();
            // This loop runs once, for the clicked column only. It adds one entry per current row.
            for (var i = e.ColumnIndex; i < e.ColumnIndex + 1; i++)
            {
                for (var j = 0; j < Rows.Count; j++)
                {
                    selections.Add(new CellPosition
                    {
                        ColumnIndex = i,
                        RowIndex = j
                    });
                }
            }

            ResetSelection();
        }
        #endregion

        #region VS Designer generated code

        //Dispose()重写,要释放未托管的资源,添加下面方法
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        //初始化组件
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
