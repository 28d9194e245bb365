/*
 * Prints a DataGridView through a DGVPrinter and a Bitmap through a PrintDocument. A Bitmap is
 * stored in printImage before Print is called, and the PrintPage handler reads it back to draw the
 * page. The constructor must create printerSetting before InitializationPrinter runs, because that
 * method reads its margin origin and page settings to configure the document.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using FCollector.DataStruct;
using DGVPrinterHelper;

namespace iHCollector.Functions
{
    /// <summary>
    /// 打印机功能
    /// </summary>
    public class PrintFunction
    {
        private List<PrintData_Point> pointContent;
        private List<PrintData_Line> lineContent;
        private List<PrintData_Polyline> polylineContent;
        private List<PrintData_Text> textContent;
        private PrintDocument printer;
        private DGVPrinter datagridviewPrinter;
        private PrintDialog printDialog;
        private Bitmap printImage;
        private PrinterSettingStruct printerSetting;
        /// <summary>
        /// The setter also pushes the page settings into printer, so it can only run after the
        /// constructor has created printer.
        /// </summary>
        public PrinterSettingStruct PrinterSetting
        {
            get { return printerSetting; }
            set { printerSetting = value; printer.DefaultPageSettings = printerSetting.PageSetting; }
        }

        /// <summary>
        /// 初始化数据结构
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
            // Must come after printerSetting is assigned, since InitializationPrinter reads it
            // through the PrinterSetting getter.
            InitializationPrinter();
        }

        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="data">表格</param>
        public void PrintTarget(DataGridView data)
        {
            datagridviewPrinter.PrintDataGridView(data);
        }

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="data">图片</param>
        public void PrintTarget(Bitmap data)
        {
            // A null bitmap prints nothing and leaves the previously stored image in place.
            if (data != null)
            {
                printImage = data;
                printer.Print();
            }
        }

        /// <summary>
        /// 打印预览表格
        /// </summary>
        /// <param name="data">表格</param>
        public void PrintPreviewTarget(DataGridView data)
        {
            datagridviewPrinter.PrintGridView(data);
        }

        /// <summary>
        /// 打印预览图片
        /// </summary>
        /// <param name="data">图片</param>
        public void PrintPreviewTarget(Bitmap data)
        {
            // With a null bitmap the dialog still appears, and accepting it prints a blank page
            // because the PrintPage handler skips drawing.
            printImage = data;
            printDialog.Document = printer;
            // Printing happens only when the user confirms the dialog; Cancel leaves the stored
            // image but prints nothing.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printer.Print();
            }
        }

        /// <summary>
        /// 初始化打印机
        /// </summary>
        private void InitializationPrinter()
        {
            datagridviewPrinter = new DGVPrinter();
            datagridviewPrinter.Title = Properties.Resources.Title;
            datagridviewPrinter.SubTitleFormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            datagridviewPrinter.PageNumbers = true;
            datagridviewPrinter.ShowTotalPageNumber = true;
            datagridviewPrinter.PageNumberInHeader = false;
            datagridviewPrinter.PorportionalColumns = true;
            datagridviewPrinter.HeaderCellAlignment = StringAlignment.Near;
            datagridviewPrinter.FooterSpacing = 15;
            datagridviewPrinter.PageText = Properties.Resources.Page;
            datagridviewPrinter.PageSeparator = @" / ";
            printer = new PrintDocument();
            printer.OriginAtMargins = PrinterSetting.OriginAtMargins;
            // Print raises this handler once per page; without it, Bitmap printing would produce
            // empty pages.
            printer.PrintPage += new PrintPageEventHandler(Printer_PrintPage);
            printer.DefaultPageSettings = PrinterSetting.PageSetting;
        }

        /// <summary>
        /// 实际打印
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        public void Printer_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printImage != null)
            {
                // The image is stretched to the margin size without keeping its aspect ratio, so a
                // 400x300 bitmap on 650x900 margin bounds fills 650x900.
                e.Graphics.DrawImage(printImage, new Rectangle(0, 0, e.MarginBounds.Width, e.MarginBounds.Height));
            }
        }
    }
}
