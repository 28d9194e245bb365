using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey
{
    /// <summary>
    /// 剖面窗口：跟随当前测线，显示测线名与已采集的数据个数
    /// </summary>
    public partial class ProfileForm : DockContent
    {
        //当前测线
        private FSurveyLine surveyLine;
        private readonly Label lblInfo;

        //自动关闭时的处理
        public MethodInvoker ChangeMenuView;

        public ProfileForm(FSurveyLine line)
        {
            Name = "ProfileForm";
            Text = "Profile";
            lblInfo = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(lblInfo);
            DockStateChanged += delegate { if (IsHidden) ChangeMenuView?.Invoke(); };
            CurrentLineChange(line);
        }

        /// <summary>
        /// 当前测线设置
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            // The handler is detached from the previous line first; otherwise that line would keep
            // calling into this form after the switch.
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            surveyLine = line;
            if (surveyLine != null)
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // A null line is allowed and leaves the label empty.
            ShowLine();
        }

        public void SetSurveyLine(FSurveyLine line)
        {
            CurrentLineChange(line);
        }

        /// <summary>
        /// 重置为测线的初始状态
        /// </summary>
        public void ResetStatus(FSurveyLine line)
        {
            CurrentLineChange(line);
        }

        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo info)
        {
            // Events raised after the form is disposed are dropped.
            if (IsDisposed) return;
            // The event may arrive on a worker thread. BeginInvoke queues the refresh on the UI
            // thread without blocking the raiser.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(ShowLine));
            else
                ShowLine();
        }

        private void ShowLine()
        {
            // Line name on the first row and collected data count on the second.
            lblInfo.Text = surveyLine == null ? string.Empty : surveyLine.LineName + Environment.NewLine + surveyLine.DataCount;
        }
    }
}
