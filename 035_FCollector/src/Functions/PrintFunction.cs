/*
 * Wraps two printing paths. DataGridView tables go through a DGVPrinter that is configured with
 * page numbers, proportional columns and resource-based title and page text. Bitmaps go through a
 * single PrintDocument, whose PrintPage handler stretches the stored image over the page's margin
 * bounds. The constructor must run InitializationPrinter before PrinterSetting is assigned,
 * because the property setter writes into that PrintDocument. The bitmap reaches the handler
 * through the printImage field, which must be set before Print raises the page event.
 */
using DGVPrinterHelper;
using FCollector.DataStruct;
using FCollector.Properties;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public partial class PrintFunction
    {
        #region 对象
        List<PrintData_Point> pointContent;   // 点位信息
        List<PrintData_Line> lineContent;    // 直线信息
        List<PrintData_Polyline> polylineContent; // 多段线信息
        List<PrintData_Text> textContent; // 附加文本信息
        PrintDocument printer;
        DGVPrinter datagridviewPrinter;   // 列表打印帮助类
        PrintDialog printDialog;         // 打印设置对话框
        Bitmap printImage;               // 图片打印
        PrinterSettingStruct printerSetting;
        public PrinterSettingStruct PrinterSetting
        {
            set
            {
                printerSetting = value;
                // Changing the setting after construction updates the image document's default
                // page settings, so later bitmap prints use them; the setter needs printer to
                // exist already.
                printer.DefaultPageSettings = printerSetting.PageSetting;
            }
            get
            {
                return printerSetting;
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintFunction()
        {
            
            #region 初始化数据
            // Assigned through the field rather than the property, since the property setter
            // dereferences printer, which InitializationPrinter has not created yet.
            printerSetting = new PrinterSettingStruct();
            // 对象初始化
           lineContent = new List<PrintData_Line>();
            pointContent = new List<PrintData_Point>();
            polylineContent = new List<PrintData_Polyline>();
            textContent = new List<PrintData_Text>();
            printDialog = new PrintDialog();        // 新建打印设置对话框
            datagridviewPrinter = new DGVPrinter(); // 列表打印帮助类
            InitializationPrinter();                // 初始化打印设置
            #endregion
        }
        #endregion
        #region 功能函数
        #region 表格打印功能
        /// <summary>
        /// 手动指定打印目标-表格
        /// </summary>
        /// <param name="data"></param>
        public void PrintTarget(DataGridView data)
        {
            // Prints only through DGVPrinter with the options set in InitializationPrinter; the
            // image document and printImage play no part.
            datagridviewPrinter.PrintDataGridView(data);
        }
        /// <summary>
        /// 手动指定打印目标-图片
        /// </summary>
        /// <param name="data"></param>
        public void PrintTarget(Bitmap data)
        {
            // A null image returns without printing. Otherwise the image is stored so that
            // Printer_PrintPage can draw it when Print raises the page event.
            if (data == null) return;
            printImage = data;
            printer.Print();
        }
        /// <summary>
        /// 打印预览函数-表格
        /// </summary>
        /// <param name="data"></param>
        public void PrintPreviewTarget(DataGridView data)
        {
            datagridviewPrinter.PrintGridView(data);

        }
        /// <summary>
        /// 打印预览函数-图片
        /// </summary>
        /// <param name="data"></param>
        public void PrintPreviewTarget(Bitmap data)
        {
            printImage = data;
            // Attaching the document lets the dialog's printer choice apply to it, and printing
            // happens only when the user confirms with OK. A null image is not rejected here, and
            // in that case the page handler draws nothing.
            printDialog.Document = printer;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printer.Print();
            }
        }
        /// <summary>
        /// 初始化打印设置
        /// </summary>
        private void InitializationPrinter()
        {
            printer = new PrintDocument();
            // Reads through the property getter, so the page settings come from the
            // PrinterSettingStruct created in the constructor.
            printer.DefaultPageSettings = PrinterSetting.PageSetting;
            // 打印机设置
            printer.OriginAtMargins = PrinterSetting.OriginAtMargins;
            // Bitmap printing depends on this handler; without it, Print would emit empty pages.
            printer.PrintPage += Printer_PrintPage;
            // 表格打印设置工具初始化
            datagridviewPrinter = new DGVPrinter();
            datagridviewPrinter.ShowTotalPageNumber = true;
            datagridviewPrinter.PageNumberInHeader = false;
            datagridviewPrinter.PageNumbers = true;
            datagridviewPrinter.PorportionalColumns = true;
            datagridviewPrinter.HeaderCellAlignment = StringAlignment.Near;
            datagridviewPrinter.FooterSpacing = 15;
            datagridviewPrinter.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            datagridviewPrinter.Title = Resources.Title;
            
            datagridviewPrinter.PageSeparator = LocalizationTools.GetString(16390);
            datagridviewPrinter.PageText = Resources.Page;
        }
        /// <summary>
        /// 图片打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Printer_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Drawing at (0,0) with the margin width and height stretches the image to that box
            // without keeping its aspect ratio; for example, a 400x300 bitmap on a 650x900 margin
            // area is drawn at 650x900. Where (0,0) lands on the page depends on the
            // OriginAtMargins value set in InitializationPrinter.
            if (printImage != null) e.Graphics.DrawImage(printImage, new Rectangle(0, 0, e.MarginBounds.Width, e.MarginBounds.Height));

        }
        #endregion
        #endregion
    }
}
