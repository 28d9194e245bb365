using System;

namespace FSurvey.Controls
{
    public partial class PDDataForm
    {
        /// <summary>
        /// 是否已载入PD数据（当前测线有PD记录）
        /// </summary>
        public bool IsProfileLoaded
        {
            get { return surveyLine != null && surveyLine.PDData != null; }
        }

        /// <summary>
        /// 按当前PD类型重排界面并重新显示测线的PD数据
        /// </summary>
        public void RefreshProfile(object sender, EventArgs e)
        {
            PDDataForm_Load(sender, e);
            if (surveyLine != null)
            {
                SurveyLine_OnCurIflowInfoChange(surveyLine.PDData);
            }
        }

        /// <summary>
        /// 显示收到的最新PD数据
        /// </summary>
        public void ReceiveFlow(object sender, EventArgs e)
        {
            RefreshProfile(sender, e);
        }
    }
}
