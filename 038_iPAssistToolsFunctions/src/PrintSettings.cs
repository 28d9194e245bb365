/*
 * Keeps one PrintDocument together with the print options applied to it: the setters for
 * orientation, margins and paper size write through to its DefaultPageSettings. IsImageAutoSet and
 * MarginF are only stored and never touch the document. The constructor sets portrait orientation,
 * equal margins, origin at margins and a paper size. The static Instance gives a shared object,
 * though the public constructor can still make separate ones.
 */
using System.Drawing.Printing;

namespace iPAssistTools.Functions
{
    public class PrintSettings
    {
        /// <summary>
        /// Public and replaceable: setters write into whatever document it holds at that moment, so
        /// settings made earlier are not copied to a replacement.
        /// </summary>
        public PrintDocument PrintDocumentForAll;
        private int isImageAutoSet;
        private bool isVertical;
        private Margins margin;
        private System.Drawing.RectangleF marginF;
        private PaperSize paperStyle;
        private static PrintSettings printSettings;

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

        public bool IsVertical
        {
            get
            {
                return isVertical;
            }
            set
            {
                isVertical = value;
                // True means portrait, so Landscape is the inverse; setting false prints
                // landscape.
                PrintDocumentForAll.DefaultPageSettings.Landscape = !value;
            }
        }

        public Margins Margin
        {
            get
            {
                return margin;
            }
            set
            {
                PrintDocumentForAll.DefaultPageSettings.Margins = value;
                margin = value;
            }
        }

        /// <summary>
        /// Only stored; nothing here applies it to PrintDocumentForAll.
        /// </summary>
        public System.Drawing.RectangleF MarginF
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

        public PrintSettings()
        {
            PrintDocumentForAll             = new PrintDocument();
            isImageAutoSet                  = 1;
            isVertical                      = true;
            // Margins are in hundredths of an inch, so 100 on each side is one inch.
            margin                          = new Margins(100, 100, 100, 100);
            marginF                         = new System.Drawing.RectangleF(2.54f, 2.54f, 2.54f, 2.54f);
            // Drawing coordinates in PrintPage then start at the top-left margin, not the page
            // corner.
            PrintDocumentForAll.OriginAtMargins = true;
            PrintDocumentForAll.DefaultPageSettings.Landscape       = !isVertical;
            PrintDocumentForAll.DefaultPageSettings.Margins         = margin;
            if (paperStyle != null)
            {
                PrintDocumentForAll.DefaultPageSettings.PaperSize   = paperStyle;
            }
            else if (PrintDocumentForAll.PrinterSettings.PaperSizes.Count > 4)
            {
                // paperStyle is never assigned before this point, so this branch always runs; it
                // takes the fifth paper size the printer lists; with fewer than five listed the
                // default paper size is kept.
                PrintDocumentForAll.DefaultPageSettings.PaperSize   = PrintDocumentForAll.PrinterSettings.PaperSizes[4];
            }
        }

        /// <summary>
        /// Created on first access and returned on each later call; objects made with new
        /// PrintSettings() are not this one.
        /// </summary>
        public static PrintSettings Instance
        {
            get
            {
                if (printSettings == null)
                {
                    printSettings = new PrintSettings();
                }
                return printSettings;
            }
        }
    }
}
