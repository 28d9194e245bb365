using System.Windows.Forms;

namespace FSurvey
{
    public partial class ParameterForm : FCollector.Controls.BaseInfoViewer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetViewColumsWidth()
        {
            if (infoViewer1.Columns.Count <= 0)
            {
                return;
            }
            foreach (object obj in infoViewer1.Columns)
            {
                ((ColumnHeader)obj).Width = (infoViewer1.Width - 20) / 2;
            }
        }
    }
}
