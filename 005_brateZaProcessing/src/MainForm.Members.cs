using brateZaProcessing.Properties;
using iPCollector.DataStruct;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// Members the other MainForm files call: view refresh, load completion, calibration of a
    /// loaded line, the vertical-velocity switch, the designer's icon getters, and the stand-ins
    /// of the hidden-string helpers.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Refreshes the project tree and the views, and starts the calculation of the current
        /// line (OnLineParamsChanged shows the progress window).
        /// </summary>
        private void Tsmi_OnItemClick(object sender, EventArgs e)
        {
            PostManger.RefreshLineAndChartInfo(sender, e);
        }

        /// <summary>
        /// After an import: the first line becomes current, so the properties and views show it.
        /// </summary>
        private void PostManager_FileLoaded()
        {
            if (PostManger.Lines.Length > 0 && PostManger.curLine == null)
            {
                PostManger.curLineIndex = 0;
            }
            PostManger.curLine = PostManger.curLine;
            SetfFormView();
        }

        /// <summary>
        /// Applies the current calibration parameters to the task the calculation reads and marks
        /// the line as taking part in it, then computes the line's per-ping results with them.
        /// </summary>
        private void CaliParaFileProcess(iPSurveyLine line)
        {
            iPCollector.Functions.LastConfig.SetCurParam(PostManger.CurParaSet);
            line.IsSelect = true;
            line.CalculateFlowResult();
        }

        /// <summary>
        /// Builds a docked window. One whose chart control this runtime cannot create (Mono's
        /// charting throws NotImplementedException) stays out: null, and its menu item is disabled.
        /// </summary>
        private static T BuildWindow<T>(Func<T> build) where T : class
        {
            try
            {
                return build();
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }

        /// <summary>
        /// 切换到垂线测流软件: starts the sibling program beside this one; a missing one is reported.
        /// </summary>
        private void tsmiiVertical_Click(object sender, EventArgs e)
        {
            string filepath = Path.Combine(Application.StartupPath, "FVerticalVelocity.exe");
            if (!File.Exists(filepath))
            {
                MessageBox.Show(filepath, Resources.strTips);
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(filepath)).Length < 1)
            {
                Process.Start(filepath);
                this.Close();
            }
        }

        private static Image GetNewProjectResource() { return Resources.NewProject; }
        private static Image GetDefaultLayoutResource() { return Resources.DefultLayou; }
        private static Image GetHelpDocResource() { return Resources.HelpDoc; }
        private static Image GetWareUpdateResource() { return Resources.WareUpdate; }
        private static Image GetTransferResource() { return Resources.Transfer; }
        private static Image GetDataLoadResource() { return Resources.DataLoad; }
        private static Image GetCtrlPointLogoResource() { return Resources.CtrlPointLogo; }
        private static Image GetDataHandleResource() { return Resources.DataHandle; }
        private static Image GetDataOutputResource() { return Resources.DataOutPut; }
        private static Image GetSpeedAvgResource() { return Resources.SpeedAvg; }
        private static Image GetSpeedCollectResource() { return Resources.SpeedCollect; }
        private static Image GetFileHandleResource() { return Resources.FileHandle; }
        private static Icon GetPostLogoResource() { return Resources.brateZaLogo; }

        // Stand-ins for the hidden-string helpers (encoded string lookups): nothing is decoded
        // here and no decoder is written. Each returns no decoded text: the id's own digits, or
        // the helper's own name where it takes no id.
        private static string ApRbb88IVV0TMbs4ZhT() { return "ApRbb88IVV0TMbs4ZhT"; }
        private static string YnrbFi8tJ4VwM3yva0Z() { return "YnrbFi8tJ4VwM3yva0Z"; }
        private static string jbydPk4dlx3sBNyphp() { return "jbydPk4dlx3sBNyphp"; }
        private static string cM3wcRUoWRWnIjgmPg5(int id) { return id.ToString(CultureInfo.InvariantCulture); }
    }
}
