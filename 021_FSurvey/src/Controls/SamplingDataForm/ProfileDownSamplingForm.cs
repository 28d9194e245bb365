/*
 * Shows a docked grid of the down-sampled echo data for the current survey line's current flow,
 * with one row per depth, a depth column and four beam columns. CurrentLineChange moves the
 * flow-change subscription to the new line and runs the handler once straight away. The handler
 * rebuilds the shared depth list, then clears and fills the grid, through Invoke when a window
 * handle exists. A close by the user only hides the window, and a hide through docking calls
 * ChangeMenuView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;


using FCollector.Controls;
using FCollector.DataStruct;

using FCollector.Functions;
using FSurvey.Properties;

namespace FSurvey.Controls.SamplingDataForm
{
    /// <summary>
    /// 自定义表格的形式
    /// </summary>
    /// 
    public partial class ProfileDownSamplingForm : BaseGridViewer
    {
        /// <summary>
        /// Line whose flow-change event drives the grid; stays null until CurrentLineChange gets a
        /// non-null line.
        /// </summary>
        FSurveyLine surveyLine;
        /// <summary>
        /// Run when a dock state change leaves the window hidden; may be null, hence the
        /// null-conditional call.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Depth labels, one per grid row. It is null until the first flow change, and ClearData
        /// and SetDisplayData both read it.
        /// </summary>
        private List<string> depthList;

        /// <summary>
        /// 头文件名称
        /// </summary>
        private string[] headerData = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };

        /// <summary>
        /// 头文件列表
        /// </summary>
        private string[] tooltipList = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };

        /// <summary>
        /// 默认的头文件宽度
        /// </summary>
        private int[] headerWidth = { 133, 110, 110, 110, 110 };

        /// <summary>
        /// 英制下默认的头文件宽度
        /// </summary>
        private int[] headerWidthEnglish = { 133, 110, 110, 110, 110 };

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A null line is ignored and the old line stays subscribed. Unsubscribing before
        /// subscribing keeps a single handler, even when the same line is passed twice.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line) //切换线路
        {
            if (line == null) return;

            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;

            if (surveyLine != null)
            {
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
                // Runs the handler at once so the grid shows the new line's flow without waiting
                // for the next change event.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }

        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo) // 设备ID更改
        {
            if (flowInfo == null) return;

            FSurveyLine sl = sender as FSurveyLine;
            if (sl == null) return;

            // The depth list comes from the sender's CurIflowInfo, while the cells are filled from
            // the flowInfo argument.
            var adp = sl.CurIflowInfo.OriADPData;
            depthList = adp.DownSampling.GetDepthList(adp.FixedLeader.SystemMode.WorkFrequency).ToList();

            // Invoke runs each delegate on the thread that owns the handle and waits for it, so
            // the rows are cleared before they are filled.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate (object s, EventArgs e)
                {
                    this.ClearData();
                }));

                this.Invoke(new EventHandler(delegate (object s, EventArgs e)
                {
                    this.SetDisplayData(flowInfo.OriADPData, flowInfo);
                }));
            }
            else
            {
                // Without a window handle, Invoke cannot run, so the grid is cleared and filled
                // directly.
                this.ClearData();
                this.SetDisplayData(flowInfo.OriADPData, flowInfo);
            }
        }
        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearData()
        {
            int maxCount = depthList.Count;
            // The rows are rebuilt only when the count differs. For example, 30 rows and 30 depths
            // keeps the rows, and SetDisplayData then overwrites their values.
            if (dataViewer1.Rows.Count == maxCount) return;

            dataViewer1.Rows.Clear();//清除数据
            if (maxCount > 0)
            {
                dataViewer1.Rows.Add(maxCount);
            }
        }
        /// <summary>
        /// 设置ID对应的数据
        /// </summary>
        private void SetDisplayData(ADPInfo adp, iFlowInfo obj)
        {
            // The array is reused across rows and its value cells are reset on each row, so a
            // cell whose value is invalid stays empty.
            string[] td = new string[5] { "", "", "", "", "" };
            float value = 0;
            var s4 = adp.DownSampling;

            // depthList[i] and Rows[i] use the same index, so s4.Count must not exceed
            // depthList.Count.
            for (int i = 0; i < s4.Count; i++)
            {
                td[0] = depthList[i];
                td[1] = td[2] = td[3] = td[4] = "";
                value = s4.EchoSamplingList[i].Cell1;
                if (FMath.IsValid(value))
                {
                    // "#.00" keeps two decimals and drops a zero integer part, so 3.456 gives
                    // "3.46" and 0.5 gives ".50".
                    td[1] = value.ToString("#.00");
                }

                value = s4.EchoSamplingList[i].Cell2;
                if (FMath.IsValid(value))
                {
                    td[2] = value.ToString("#.00");
                }

                value = s4.EchoSamplingList[i].Cell3;
                if (FMath.IsValid(value))
                {
                    td[3] = value.ToString("#.00");
                }

                value = s4.EchoSamplingList[i].Cell4;
                if (FMath.IsValid(value))
                {
                    td[4] = value.ToString("#.00");
                }

                DataGridViewRow row = dataViewer1.Rows[i];

                // Values go in column order: the depth, then beams 1 to 4.
                row.SetValues(td);
            }
        }
        private void ProfileDownSamplingForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden)
            {
                this.ChangeMenuView?.Invoke();
            }
        }

        private void ProfileDownSamplingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled, but the form is hidden for every close
            // reason.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            this.Hide();
        }




        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileDownSamplingForm));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProfileDownSamplingForm_FormClosing);
            this.DockStateChanged += new System.EventHandler(this.ProfileDownSamplingForm_DockStateChanged);
            this.Name = "Form_Depth";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }

}
