/*
 * Holds the data objects a drawing control is handed: a table of string rows with header texts,
 * widths and tooltips, plus display series that share name, pen colour, display mode and brush
 * settings. Rows, points and cells go in through AddData and come back out as a new array built by
 * ToArray on each read, so callers get a copy of the list rather than the live list. Only the
 * histogram series guards its list with a lock, so one thread can add or clear cells while another
 * reads them. CellPosition carries a zero-based row and column pair.
 */
using System.Collections.Generic;

namespace FCollector.Controls
{
    #region.....显示用的表格数据......
    /// <summary>
    /// 显示用的表格数据
    /// </summary>
    public class DisplayDataTable
    {
        /// <summary>
        /// 表格数据
        /// </summary>
        public string[][] rowDataArray { get { return rowDataList.ToArray(); } }
        /// <summary>
        /// Each read of rowDataArray copies this list into a new outer array, but the row arrays
        /// inside are the same instances passed to AddData.
        /// </summary>
        private List<string[]> rowDataList;  //表格数据
        /// <summary>
        /// 表头数据
        /// </summary>
        public string[] HeaderData;
        /// <summary>
        /// Only the two widest constructors set this, so it stays null after the parameterless and
        /// header-only constructors.
        /// </summary>
        public int[] HeaderWidth;

        /// <summary>
        /// 鼠标悬浮的列表
        /// </summary>
        public string[] TooltipList;

        /// <summary>
        /// 添加新的行记录
        /// </summary>
        /// <param name="rowData">每一行的数据</param>
        public void AddData(string[] rowData)
        {
            if (rowDataList == null)
            {
                rowDataList = new List<string[]>();
            }
            // Rows are stored as given, with no check against HeaderData, so a row may hold more
            // or fewer cells than there are headers, and a null row is accepted.
            rowDataList.Add(rowData);
        }

        public DisplayDataTable()
        {
            // An empty header array rather than null, while HeaderWidth and TooltipList stay null
            // here.
            HeaderData = new string[0];
            rowDataList = new List<string[]>();
        }

        /// <summary>
        /// 创建一个用于绘图的表格
        /// </summary>
        /// <param name="headerData">表头数组</param>
        public DisplayDataTable(string[] headerData)
        {
            // The header array is kept by reference, so later changes to it by the caller show up
            // in the table.
            HeaderData = headerData;
            rowDataList = new List<string[]>();
        }
        public DisplayDataTable(string[] headerData, int[] Width)
        {
            HeaderData = headerData;
            HeaderWidth = Width;
            rowDataList = new List<string[]>();
        }
        public DisplayDataTable(string[] headerData, int[] Width, string[] tooltipList)
        {
            HeaderData = headerData;
            HeaderWidth = Width;
            rowDataList = new List<string[]>();
            TooltipList = tooltipList;
        }
    }
    #endregion

    /// <summary>
    /// 记录单元格的坐标
    /// </summary>
    public struct CellPosition
    {
        /// <summary>
        /// 行: 起始值为0
        /// </summary>
        public int RowIndex;
        /// <summary>
        /// 列: 起始值为0
        /// </summary>
        public int ColumnIndex;

        /// <summary>
        /// No range check is made, so negative indexes are accepted as given.
        /// </summary>
        public CellPosition(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }
    }

    /// <summary>
    /// 显示设置
    /// </summary>
    public class DisplayBaseData
    {
        /// <summary>
        /// 可变对象名称
        /// </summary>
        public string Name;

        public System.Drawing.Color PenColor;
        public DisplayModeType DisplayType;
        /// <summary>
        /// 填充模式
        /// </summary>
        public BrushType BrushMode;
        /// <summary>
        /// Defaults are an empty name, a black pen, Linear mode and a Solid brush.
        /// </summary>
        public DisplayBaseData()
        {
            Name = "";
            PenColor = System.Drawing.Color.Black;
            DisplayType = DisplayModeType.Linear;
            BrushMode = BrushType.Solid;
        }
        public DisplayBaseData(string name, System.Drawing.Color penColor, DisplayModeType displayType, BrushType brushMode)
        {
            Name = name;
            PenColor = penColor;
            DisplayType = displayType;
            BrushMode = brushMode;
        }
    }

    /// <summary>
    /// 通过函数来显示的
    /// </summary>
    public class DisplayRectData : DisplayBaseData
    {
        /// <summary>
        /// A single point, unlike the line series which keeps a list.
        /// </summary>
        public System.Drawing.PointF Data;
    }

    /// <summary>
    /// 表示是线的一些数据,
    /// </summary>
    public class DisplayLineData : DisplayBaseData
    {
        /// <summary>
        /// 画笔直线
        /// </summary>
        public float PenLine;
        /// <summary>
        /// 画笔样式
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle PenStyle;


        /// <summary>
        /// 显示的数据
        /// </summary>
        public System.Drawing.PointF[] Data { get { return lineData.ToArray(); } }
        /// <summary>
        /// Created at declaration, so the null checks in AddData only matter if it is set to null
        /// later; reads and writes here take no lock.
        /// </summary>
        private List<System.Drawing.PointF> lineData = new List<System.Drawing.PointF>();


        /// <summary>
        /// 添加新数据
        /// </summary>
        public void AddData(System.Drawing.PointF info)
        {
            if (lineData == null)
            {
                lineData = new List<System.Drawing.PointF>();
            }
            lineData.Add(info);
        }

        /// <summary>
        /// 添加新数据
        /// </summary>
        public void AddData(System.Drawing.PointF[] infos)
        {
            if (lineData == null)
            {
                lineData = new List<System.Drawing.PointF>();
            }
            // List.AddRange throws ArgumentNullException when infos is null, so a null array is
            // not silently ignored.
            lineData.AddRange(infos);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void DataClear()
        {
            // Empties the list but keeps the same list object for later AddData calls.
            lineData?.Clear();
        }
    }

    /// <summary>
    /// 表示是直方图的数据
    /// </summary>
    public class DisplayHistogramData : DisplayBaseData
    {
        /// <summary>
        /// 渐变色
        /// </summary>
        public GradientColor Gradientcolor = new GradientColor();

        /// <summary>
        /// 显示的数据
        /// </summary>
        public CellInfo[] SingleData
        {
            get
            {
                // The lock keeps ToArray from running while AddData or DataClear is changing the
                // list, which could otherwise throw or return a partial copy.
                lock (locker)
                {
                    return hisData.ToArray();
                }
            }
        }
        private List<CellInfo> hisData = new List<CellInfo>();

        /// <summary>
        /// One lock object is shared by SingleData, both AddData overloads and DataClear, so all
        /// access to hisData passes through it.
        /// </summary>
        private object locker = new object();

        /// <summary>
        /// 添加新数据
        /// </summary>
        public void AddData(CellInfo info)
        {
            if (hisData == null)
            {
                hisData = new List<CellInfo>();
            }
            // The null check above runs outside the lock, so only the Add itself is serialised.
            lock (locker)
            {
                hisData.Add(info);
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="infos"></param>
        public void AddData(CellInfo[] infos)
        {
            if (hisData == null)
            {
                hisData = new List<CellInfo>();
            }
            lock (locker)
            {
                hisData.AddRange(infos);
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void DataClear()
        {
            // Like the other methods, the null test is made before taking the lock and only the
            // Clear is guarded.
            if (hisData != null)
            {
                lock (locker)
                {
                    hisData.Clear();
                }
            }
        }
    }

    /// <summary>
    /// 显示的数据
    /// </summary>
    public class CellInfo
    {
        /// <summary>
        /// Plain backing fields; the properties below read and write them with no validation, so
        /// negative sizes or coordinates pass through.
        /// </summary>
        private float x;
        private float y;

        private float data;

        private System.Drawing.Color fillcolor;
        private System.Drawing.SizeF rectSize;

        private bool isAdd;

        /// <summary>
        /// 显示的X坐标
        /// </summary>
        public float X { get { return x; } set { x = value; } }
        /// <summary>
        /// 显示的y坐标
        /// </summary>
        public float Y { get { return y; } set { y = value; } }

        /// <summary>
        /// 显示的数据
        /// </summary>
        public float FillData { get { return data; } set { data = value; } }
        /// <summary>
        /// 填充的色彩，如果为 Empty 则使用整体的颜色
        /// </summary>
        public System.Drawing.Color Fillcolor { get { return fillcolor; } set { fillcolor = value; } }

        /// <summary>
        /// 显示的矩形框大小
        /// </summary>
        public System.Drawing.SizeF RectSize { get { return rectSize; } set { rectSize = value; } }

        /// <summary>
        /// 是否总的累计，方便绘制百分比的计算
        /// </summary>
        public bool IsAdd { get { return isAdd; } set { isAdd = value; } }//是否把以前的全部累加起来

        public CellInfo()
        {
            // A new cell starts with SystemColors.WindowText, so its Fillcolor is not Empty until
            // a caller sets it to Color.Empty.
            fillcolor = System.Drawing.SystemColors.WindowText;
        }
    }
}
