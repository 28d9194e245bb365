using System.Windows.Forms;

namespace iPDataOutput.Controls
{
    /// <summary>
    /// The transfer page of FileProcessForm. FileProcessForm takes its tab out of the window, so
    /// this page holds nothing and is never shown.
    /// </summary>
    public class DataTransferForm : Form
    {
        public DataTransferForm()
        {
            Name = "DataTransferForm";
            ShowIcon = false;
        }
    }
}
