/*
 * Prints either a DataGridView, through a DGVPrinter configured with a title, proportional columns
 * and footer page numbers, or a Bitmap, through a PrintDocument. Bitmap printing works by storing
 * the image in printImage and then calling Print, which raises PrintPage, where Printer_PrintPage
 * draws that stored image. The image must therefore be assigned before Print is called. The
 * PrinterSetting property pushes new page settings into the existing PrintDocument, so later
 * prints use them.
 */
using DGVPrinterHelper;
using iPCollector.DataStruct;
using iPCollector.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace iPCollector.Functions
{
    public class PrintFunction
    {
        /// <summary>
        /// 依点顺序取得的绘图缓存器
        /// </summary>
        private List<PrintData_Point> pointContent;
        /// <summary>
        /// 依线顺序取得的绘图缓存器
        /// </summary>
        private List<PrintData_Line> lineContent;
        /// <summary>
        /// 以多线顺序取得的绘图缓存器
        /// </summary>
        private List<PrintData_Polyline> polylineContent;
        /// <summary>
        /// 依文字顺序取得的绘图缓存器
        /// </summary>
        private List<PrintData_Text> textContent;
        /// <summary>
        /// 列印功能
        /// </summary>
        private PrintDocument printer;
        /// <summary>
        /// 列印报表功能
        /// </summary>
        private DGVPrinter datagridviewPrinter;
        /// <summary>
        /// 列印方式选择功能
        /// </summary>
        private PrintDialog printDialog;
        /// <summary>
        /// 要输出的图片档
        /// </summary>
        private Bitmap printImage;
        /// <summary>
        /// 列印基本设定
        /// </summary>
        private PrinterSettingStruct printerSetting;
        /// <summary>
        /// 列印基本设定
        /// </summary>
        public PrinterSettingStruct PrinterSetting { get => printerSetting; set { printerSetting = value; printer.DefaultPageSettings = printerSetting.PageSetting; } }

        /// <summary>
        /// 起始化列印功能
        /// </summary>
        public PrintFunction()
        {
            pointContent = new List<PrintData_Point>();
            lineContent = new List<PrintData_Line>();
            polylineContent = new List<PrintData_Polyline>();
            textContent = new List<PrintData_Text>();
            datagridviewPrinter = new DGVPrinter();
            printDialog = new PrintDialog();
            printerSetting = new PrinterSettingStruct();
            // InitializationPrinter reads PrinterSetting, so printerSetting has to be assigned
            // first; it also builds the DGVPrinter that is used afterwards.
            InitializationPrinter();
        }
        /// <summary>
        /// 列印表格
        /// </summary>
        /// <param name="data"></param>
        public void PrintTarget(DataGridView data)
        {
            datagridviewPrinter.PrintDataGridView(data);
        }
        /// <summary>
        /// 列印影像
        /// </summary>
        /// <param name="data"></param>
        public void PrintTarget(Bitmap data)
        {
            if (data == null) return;
            // The image is kept in a field because Printer_PrintPage reads it during Print, not as
            // an argument.
            printImage = data;
            printer.Print();
        }
        /// <summary>
        /// 预览列印表格
        /// </summary>
        /// <param name="data"></param>
        public void PrintPreviewTarget(DataGridView data)
        {
            datagridviewPrinter.PrintGridView(data);
        }
        /// <summary>
        /// 选择印表机后列印影像
        /// </summary>
        /// <param name="data"></param>
        public void PrintPreviewTarget(Bitmap data)
        {
            // The image is stored even when the dialog is cancelled; Printer_PrintPage skips
            // drawing when it is null.
            printImage = data;
            printDialog.Document = printer;
            if (printDialog.ShowDialog() != DialogResult.OK) return;
            printer.Print();
        }
        /// <summary>
        /// 起始化列印参考对象
        /// </summary>
        private void InitializationPrinter()
        {
            printer = new PrintDocument();
            // Pages and margins from the current settings become the document default, which
            // PrintPageEventArgs.MarginBounds later reflects.
            printer.DefaultPageSettings = PrinterSetting.PageSetting;
            printer.OriginAtMargins = PrinterSetting.OriginAtMargins;
            printer.PrintPage += Printer_PrintPage;
            datagridviewPrinter = new DGVPrinter();
            datagridviewPrinter.Title = Resources.Title;
            datagridviewPrinter.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            datagridviewPrinter.HeaderCellAlignment = StringAlignment.Near;
            datagridviewPrinter.PageSeparator = "/";
            datagridviewPrinter.PageText = Resources.Page;
            datagridviewPrinter.PorportionalColumns = true;
            // Page numbers go in the footer, shown as the page text, the number, "/" and the
            // total.
            datagridviewPrinter.PageNumberInHeader = false;
            datagridviewPrinter.ShowTotalPageNumber = true;
            datagridviewPrinter.PageNumbers = true;
            datagridviewPrinter.FooterSpacing = 15;
        }
        /// <summary>
        /// 列印影像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Printer_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printImage != null)
            {
                // The image is stretched to the margin box without keeping its aspect ratio: a
                // 1300x900 image in a 650x900 box is halved in width only. HasMorePages is left
                // false, so each Print yields a single page.
                e.Graphics.DrawImage(printImage, new Rectangle(0, 0, e.MarginBounds.Width, e.MarginBounds.Height));
            }
        }
    }
}
