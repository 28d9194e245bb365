using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Reflection;
using Microsoft.Win32;


using FCollector;
using FCollector.Functions;
using FCollector.DataStruct;

using DeviceDriver;
using FDeviceConnect;

using FProjectTask;
using FReport;

using ParamManager;

using FSurvey;
using FSurvey.Controls;

using FSurveyLib;
using FResult;
using FDeviceDriver;
using System.Xml.Serialization;
using CoordSys;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 一些快捷键的操作
        /// <summary>
        /// 减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
#if REPEAT_OF_FULLER_COPY // Subtract_OnHotKey, Ctrl_B_OnHotKey, Ctrl_G_OnHotKey, Ctrl_V_OnHotKey, Ctrl_N_OnHotKey, ...: the fuller copy in 010 MainForm.HotKeysAndProjectInit.cs is built
        private void Subtract_OnHotKey(object sender, EventArgs e)
        {
            // The key only acts during playback; in any other survey state it does nothing.
            if (IFlowSys.IFowTask.SurvyStatus == SurveyStatusType.回放)
            {
                if (!(null != playBackForm))
                {
                    // The playback window is created on first use and reused on later presses.
                    playBackForm = new PlayBacks1(surveyManager.FSurvey, tbPlyabackBar, tsbPlay);
                }
                // Steps the replay back one position through the playback window's "last" button
                // handler.
                playBackForm.TsBtnLast_Click(sender, e);
            }
        }
        /// <summary>
        /// 开关软延时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_B_OnHotKey(object sender, EventArgs e)
        {
            // Reference 0 turns the soft delay off.
            SetCurrentLineReference(0);
        }
        /// <summary>
        /// GPS延迟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_G_OnHotKey(object sender, EventArgs e)
        {
            SetCurrentLineReference(1);
        }
        /// <summary>
        /// VRU延迟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_V_OnHotKey(object sender, EventArgs e)
        {
            SetCurrentLineReference(2);
        }
        /// <summary>
        /// HeadingRoll延迟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_N_OnHotKey(object sender, EventArgs e)
        {
            SetCurrentLineReference(3);
        }

        /// <summary>
        /// 获取热键相关信息
        /// </summary>
        private void GettingHotKeySetInfos()
        {
            string qcPath = FindFolderPath();
            // Shortcuts are enabled only when the HotKey/Path entry reads "1". A missing entry
            // falls back to "", which disables them.
            if (OperateIniFile.ReadIniData("HotKey", "Path", "", qcPath).ToUpper() == "1")
            {
                IFlowSys.UseHotKey = true;
            }
            else
            {
                IFlowSys.UseHotKey = false;
            }
        }
#endif
        #endregion
        #region 热键相关的事件
        /// <summary>
        /// 设置当前的采集参考变量
        /// </summary>
        /// <param name="type">这个参数字后面的参考一致0,1,2,3</param>
        private void SetCurrentLineReference(int type)
        {
            // No reference switching while the survey is stopped.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.停止)
            {
                return;
            }
            if ((null != surveyManager))
            {
                // threadKey is set once the worker starts, so further presses do not open a second
                // confirmation dialog.
                if (!threadKey)
                {
                    Thread thtrd;
                    SwitchForm form = new SwitchForm { Text = (string)GetSwitchCoordinateText() };
                    thtrd = new Thread(delegate()
                    {
                        // Stays None unless the dialog is shown and closed, so nothing changes
                        // without an explicit OK.
                        DialogResult DialogRes = DialogResult.None;
                        if (this.InvokeRequired)
                        {
                            // The worker blocks here while the dialog runs modally on the UI
                            // thread. The result is read only after Invoke returns.
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                DialogRes = form.ShowDialog();
                            }));
                        }
                        if (DialogRes == DialogResult.OK)            //如果选择该模式
                        {
                            // In line-number mode only the filtered lines are switched. Otherwise
                            // every survey line is.
                            if ((PointNumberModeType)IFlowSys.IFowTask.PointNumberMode == PointNumberModeType.线号模式)            //如果使用线号计数模式
                            {
                                ChangeReference(type, surveyManager.FilterFSurvey.ToArray());      //更改该线的参考系
                            }
                            else
                            {
                                ChangeReference(type, surveyManager.Lines);
                            }
                        }
                    });

                    // The worker gets the UI thread's cultures so its text and number formatting
                    // match the UI.
                    thtrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    thtrd.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    // A background thread does not keep the process alive if the main form closes
                    // while the dialog is open.
                    thtrd.IsBackground = true;
                    thtrd.Start();
                    if (thtrd.IsAlive)
                    {
                        threadKey = true;
                    }
                    else
                    {
                        threadKey = false;
                    }

                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.ShowInTaskbar = false;
                }
            }
        }

        /// <summary>
        /// 改变某条指定线的参考
        /// </summary>
        /// <param name="type">参考变量0:软延时关;1:GPS延时;2:VRU延时;3:HEADING_ROLL延时</param>
        /// <param name="lines"></param>
#if REPEAT_OF_FULLER_COPY // ChangeReference: the fuller copy in 010 MainForm.HotKeysAndProjectInit.cs is built
        private void ChangeReference(int type, FSurveyLine[] lines)
        {
            // Expects Reference values 0 to 3. They are later cast straight to ReferType.
            FSurveyLine surveyLine = null;
            for (int i = 0; i < lines.Length; i++)
            {
                surveyLine = lines[i];
                if (surveyLine == null)
                {
                    // A null entry ends processing for all remaining lines, not just this one.
                    return;
                }
                switch (type)
                {
                    case 0:
                        surveyLine.BackPara.Reference = 0;   //软延时关
                        break;
                    case 1:
                        surveyLine.BackPara.Reference = 1;   //GPS延时
                        break;
                    case 2:
                        surveyLine.BackPara.Reference = 2;   //VRU延时
                        break;
                    case 3:
                        surveyLine.BackPara.Reference = 3;   //HEADING_ROLL延时
                        break;
                    // Any other type leaves the reference unchanged, but the line is still saved
                    // and recalculated.
                    default:
                        break;
                }
                // Lines other than the live one are saved with their new reference first. If such
                // a line has no records, the loop stops there.
                if (surveyLine.FileName != surveyManager.FSurvey.FileName)
                {
                    SaveParaAndChangeRefer(surveyLine);
                    if (surveyLine.iFlowRecordList.Count <= 0)
                    {
                        return;
                    }
                }
                // The task takes a clone of the line's parameters, so the task settings and the
                // line's BackPara are separate objects.
                IFlowSys.IFowTask.ParaSet = (ParaSet)surveyLine.BackPara.Clone();
                IFlowSys.IFowTask.ParaSet.Reference = surveyLine.BackPara.Reference;
                IFlowSys.IFowTask.CurrentRefer = (ReferType)surveyLine.BackPara.Reference;
                if (surveyManager.FSurvey.FileName == surveyLine.FileName)          //如果是当前巡航线
                {
                    // The manager's current line is replaced by the edited instance before
                    // recalculating.
                    surveyManager.FSurvey = surveyLine;
                    if (surveyLine.DataCount <= 0)
                    {
                        continue;
                    }
                    // DataCount - 1 indexes the last record, so this needs DataCount of at least
                    // 1. For example, 120 records means index 119.
                    surveyManager.FSurvey.RecalcLastCoordData(surveyManager.FSurvey.iFlowRecordList[surveyLine.DataCount - 1]);
                }
                surveyLine.RecalcLastCoordData(surveyLine.iFlowRecordList[surveyLine.DataCount - 1]);
            }
        }
#endif
        #endregion
    }
}
