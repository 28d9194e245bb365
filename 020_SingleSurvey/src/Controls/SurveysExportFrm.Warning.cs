using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm
    {
        /// <summary>提示用户: 警告框</summary>
        private void Warning(string message)
        {
            // Owned by this form and titled with its caption.
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
