using System.Drawing;
using System.Drawing.Printing;

namespace iHCollector.Functions
{
    /// <summary>
    /// 打印机设置
    /// </summary>
    public class PrintSettings
    {
        #region 声明

        /// <summary>
        /// 打印文档
        /// </summary>
        public PrintDocument PrintDocumentForAll;

        /// <summary>
        /// 是否按图片大小定义纸张大小
        /// </summary>
        private int isImageAutoSet;

        /// <summary>
        /// 纸张是否打印方向向纵向，否则就是横向
        /// </summary>
        private bool isVertical;

        /// <summary>
        /// 纸张的边距
        /// </summary>
        private Margins margin;

        /// <summary>
        /// 上下左右的边距
        /// </summary>
        private RectangleF marginF;

        /// <summary>
        /// 纸张的大小
        /// </summary>
        private PaperSize paperStyle;

        /// <summary>
        /// 单个实例
        /// </summary>
        private static PrintSettings printSettings;
        #endregion

        #region PropertyDeclaration

        /// <summary>
        /// 是否按图片大小定义纸张大小
        /// </summary>
        public int IsImageAutoSet
        {
            get { return isImageAutoSet; }
            set { isImageAutoSet = value; }
        }

        /// <summary>
        /// 纸张是否打印方向向纵向，否则就是横向
        /// </summary>
        public bool IsVertical
        {
            get { return isVertical; }
            // Landscape is the inverse of IsVertical, so true means portrait.
            set { isVertical = value; PrintDocumentForAll.DefaultPageSettings.Landscape = !value; }
        }

        /// <summary>
        /// 纸张的边距
        /// </summary>
        public Margins Margin
        {
            get { return margin; }
            // Margins are in hundredths of an inch, so 100 on each side is a one-inch margin.
            set { PrintDocumentForAll.DefaultPageSettings.Margins = margin = value; }
        }

        /// <summary>
        /// 上下左右的边距
        /// </summary>
        public RectangleF MarginF
        {
            get { return marginF; }
            // Only stored here; changing it does not affect PrintDocumentForAll.
            set { marginF = value; }
        }

        /// <summary>
        /// 纸张的大小
        /// </summary>
        public PaperSize PaperStyle
        {
            get { return paperStyle; }
            // Assigns the field and the document's paper size together so the two stay in step.
            set { PrintDocumentForAll.DefaultPageSettings.PaperSize = paperStyle = value; }
        }
        #endregion
        /// <summary>
        /// 初始化设置
        /// </summary>
        public PrintSettings()
        {
            PrintDocumentForAll = new PrintDocument();
            isImageAutoSet = 1;
            isVertical = true;
            margin = new Margins(100, 100, 100, 100);
            // 2.54 matches the one-inch margins above expressed in centimetres.
            marginF = new RectangleF(2.54f, 2.54f, 2.54f, 2.54f);
            // With the origin at the margins, drawing at (0,0) starts inside the margin.
            PrintDocumentForAll.OriginAtMargins = true;
            PrintDocumentForAll.DefaultPageSettings.Landscape = !isVertical;
            PrintDocumentForAll.DefaultPageSettings.Margins = margin;
            // Inside the constructor paperStyle has not yet been assigned, so the else branch
            // always runs and takes the fifth paper size the installed printer reports; if the
            // printer lists fewer than five sizes or none is installed, the default paper size is kept.
            if (paperStyle != null)
                PrintDocumentForAll.DefaultPageSettings.PaperSize = paperStyle;
            else if (PrintDocumentForAll.PrinterSettings.PaperSizes.Count > 4)
                PrintDocumentForAll.DefaultPageSettings.PaperSize = PrintDocumentForAll.PrinterSettings.PaperSizes[4];
        }

        #region 实例化自己 (保证对象是唯一的)

        /// <summary>
        /// 实例化自己 (保证对象是唯一的)
        /// </summary>
        public static PrintSettings Instance
        {
            get
            {
                // Lazy creation without a lock; two threads reading this at the same time on first
                // use may each create an instance.
                if (printSettings == null)
                    printSettings = new PrintSettings();
                return printSettings;
            }
        }
        #endregion
    }
}
