using System.Drawing.Printing;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public partial class PrintFunction
    {
        /// <summary>
        /// Page setup dialog over the document this printer prints: OK in it changes that
        /// document's page settings (the main window of 010 shows it from its page-setup menu).
        /// </summary>
        public PageSetupDialog UserPageSetting()
        {
            return new PageSetupDialog { Document = printer };
        }

        /// <summary>Printer settings of the document this printer prints.</summary>
        public PrinterSettings PrinterSettings
        {
            get { return printer.PrinterSettings; }
        }
    }
}
