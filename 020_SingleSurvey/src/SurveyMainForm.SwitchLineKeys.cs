using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Crom.Controls.Docking;
using Crom.Controls;

using Survey;
using SurveyLib;
using WindowsAPI;
using ControlLib;
using HCameraFuction;
using HCollector.DataSturct;

using MapImport;
using PlanLine;
using SingleSurveyLib;
using HCollector;

namespace SingleSurvey
{
    public partial class SurveyMainForm :BaseForm
    {


        #region 检查线 IsNeedLine
        #endregion
        #region toolStripButttons

        /// <summary>
        /// 切换施工线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void toolStripButtonSwitchLine_Click(object sender, EventArgs e)
        {
            int lineNumber;
            string name;
            BaseLine planLine;
            #region 自动对线

            lineNumber = -1;
            // Set before the early return, so the flag stays true even when the switch is
            // cancelled.
            IsNeedSynchronizedClock = true;
            if (this.CatchPlanLine != null && HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
            {
                lineNumber = (int)CatchPlanLine.LineNumber;
            }
            // GetRecordName takes lineNumber by reference and may change it; lineNumber stays -1
            // unless automatic line matching is on with a caught line. A null name means no line was
            // chosen, so the method leaves before anything is switched.
            name = GetRecordName(ref lineNumber, true);
            if (name == null)
            {
                return;
            }
            ((SingleSurveyLineManager)this.surveyLineManager).AddSurveyLine(name);

            #region 检查设置线是否在计划线上 IsNeedLine
            if (HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
            {
                // Reads the layer object at index lineNumber, so this relies on lineNumber being a
                // valid index into planLineLayer.Objects once GetRecordName returns.
                planLine = planLineLayer.PlanManager[lineNumber];
                if (planLine!= null)
                {
                    Line[] lines = planLine.Lines;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        Line line = lines[i];
                        // A child line matches when its totalNum is one below lineNumber; for
                        // example, lineNumber = 5 picks the child whose totalNum is 4. Only the first
                        // match is kept.
                        if (line.totalNum == lineNumber - 1)
                        {
                            CatchPlanLine = line;
                            break;
                        }
                    }
                }
            }
            // Reset on every successful switch, including when automatic matching is off.
            dsLine = 0;
            #endregion

            #endregion
        }
        #endregion
        #region KeyDown KeyUp
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chartLayersViewer_KeyDown(object sender, KeyEventArgs e)
        {
            #region 快捷键

            if (e.KeyData == Keys.Space)
            {
                // Space only sets the flag here; nothing in this handler clears it.
                bPressManualMark = true;
            }
            else if (e.KeyData == Keys.F1)
            {
                toolStripButtonRecord.PerformClick();
            }
            else if (e.KeyData == Keys.F2)
            {
                // F2 and F3 only act when their buttons are enabled; F1 clicks Record without that
                // check.
                if (toolStripButtonSwitchLine.Enabled)
                {
                    toolStripButtonSwitchLine.PerformClick();
                }
            }
            else if (e.KeyData == Keys.F3)
            {
                if (toolStripButtonStop.Enabled)
                {
                    toolStripButtonStop.PerformClick();
                }
            }

            #endregion
        }
        #endregion

    }
}
