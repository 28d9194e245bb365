using System.Drawing;
using System.Drawing.Printing;

namespace FReport.Functions
{
    /// <summary> 打印设置 </summary>
    public class PrintSettings
    {
        #region 变量

        /// <summary> 打印整个文档 </summary>
        public PrintDocument PrintDocumentForAll;

        /// <summary>  图像自动调整大小 </summary>
        private int isImageAutoSet;

        #endregion

        #region 属性

        /// <summary> 图像自动调整大小 
        /// 0:关闭
        /// 1:开启
        /// 2:智能调整
        /// </summary>
        public int IsImageAutoSet
        {
            get
            {
                return isImageAutoSet;
            }

            set
            {
                isImageAutoSet = value;
            }
        }

        /// <summary> 打印方向，true表示纵向，false表示横向 </summary>
        private bool isVertical;

        public bool IsVertical
        {
            get
            {
                return isVertical;
            }

            set
            {
                isVertical = value;
                // Landscape is the inverse of vertical, so true here means portrait.
                PrintDocumentForAll.DefaultPageSettings.Landscape = !value;
            }
        }

        /// <summary> 打印边距 单位为百分之一英寸 </summary>
        private Margins margin;

        public Margins Margin
        {
            get
            {
                return margin;
            }

            set
            {
                // The document is updated before the field, so a throwing setter leaves the field
                // unchanged.
                PrintDocumentForAll.DefaultPageSettings.Margins = value;
                margin = value;
            }
        }

        /// <summary> 浮点边距 </summary>
        private RectangleF marginF;

        public RectangleF MarginF
        {
            get
            {
                return marginF;
            }

            set
            {
                marginF = value;
            }
        }

        private PaperSize paperStyle;

        /// <summary> 打印纸张规格 </summary>
        public PaperSize PaperStyle
        {
            get
            {
                return paperStyle;
            }

            set
            {
                PrintDocumentForAll.DefaultPageSettings.PaperSize = value;
                paperStyle = value;
            }
        }

        #endregion

        /// <summary> 构造 </summary>
        public PrintSettings()
        {
            PrintDocumentForAll = new PrintDocument();
            isImageAutoSet = 1;
            isVertical = true;
            margin = new Margins(100, 100, 100, 100);
            // 2.54 centimetres equals one inch, matching the 100 hundredths-of-an-inch margins
            // above; this value is kept separately and is not pushed to PrintDocumentForAll.
            marginF = new RectangleF(2.54f, 2.54f, 2.54f, 2.54f);
            // With OriginAtMargins true, the Graphics origin in PrintPage sits at the top-left
            // margin corner, so drawing coordinates are relative to the margin, not the paper
            // edge.
            PrintDocumentForAll.OriginAtMargins = true;
            PrintDocumentForAll.DefaultPageSettings.Landscape = !isVertical;
            PrintDocumentForAll.DefaultPageSettings.Margins = margin;
            if (paperStyle != null)
            {
                PrintDocumentForAll.DefaultPageSettings.PaperSize = paperStyle;
                return;
            }
            // Reached only when paperStyle is null, which is always the case here since no field
            // initializer sets it. Slot 4 is taken when the installed printer lists at least five
            // paper sizes; otherwise the default paper size is kept.
            if (PrintDocumentForAll.PrinterSettings.PaperSizes.Count > 4)
                PrintDocumentForAll.DefaultPageSettings.PaperSize = PrintDocumentForAll.PrinterSettings.PaperSizes[4];
        }

        /// <summary>
        /// 打印配置
        /// 程序生命周期仅有唯一打印配置
        /// </summary>
        public static PrintSettings Instance
        {
            get
            {
                // The lazy creation has no lock, so two threads reading this at the same time
                // could each build an instance.
                if (printSettings == null)
                {
                    printSettings = new PrintSettings();
                }
                return printSettings;
            }
        }

        private static PrintSettings printSettings;
    }
}
