/*
 * Shows surface sampling values for a survey line in a docked grid, one row per depth with a depth
 * column and four beam columns. A caller passes a line to CurrentLineChange, which subscribes to
 * that line's change event and refreshes at once. Each refresh builds depth labels from the
 * sampling data and work frequency, sizes the rows, then fills them. It runs on the UI thread
 * through Invoke once the form has a handle. A user close only hides the form, and hiding triggers
 * ChangeMenuView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls.SamplingDataForm
{
    /// <summary>
    /// 表层采样数据的展示界面
    /// </summary>
    public partial class SurSamplingForm : BaseGridViewer
    {
        public SurSamplingForm()
        {
            InitializeComponent();
            // The width array depends on the language setting: 0 selects headerWidth and any other
            // value selects headerWidthEnglish.
            dataViewer1.SetHeader(headerData, IFlowSys.CurrentLanguage == 0 ? headerWidth : headerWidthEnglish, tooltipList);
        }

        #region 菜单项
        /// <summary>
        /// 关闭菜单
        /// </summary>
        public MethodInvoker ChangeMenuView;
        
        #endregion

        #region 数据处理

        FSurveyLine surveyLine;  //测线对象

        /// <summary>
        /// 当前测线切换
        /// </summary>
        /// <param name="line">当前路径</param>
        public void CurrentLineChange(FSurveyLine line)
        {
            if (line == null) return;
            if (surveyLine != null)
            {
                // Detaching the previous line stops its events from refreshing the grid, so two
                // lines never write into the same rows.
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // Calling the handler directly shows the new line's current data straight away,
            // without waiting for its next change event.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo); 
        }

        /// <summary>
        /// 表层采样数据
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            if (flowInfo == null) return;
            var temp = sender as FSurveyLine;
            if (temp == null) return;
            // Depth labels come from the sender's CurIflowInfo, while the cell values come from
            // the flowInfo argument.
            ADPInfo adp = temp.CurIflowInfo.OriADPData;
            depthList = adp.SurfaceSampling.GetDepthList(adp.FixedLeader.SystemMode.WorkFrequency).ToList();
            if (this.IsHandleCreated)
            {
                // ClearData runs first so the grid has the right number of rows before
                // SetDisplayData indexes into them.
                this.Invoke(new EventHandler((sender, es) => { ClearData(); }));
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, es) => { SetDisplayData(flowInfo.OriADPData, flowInfo); }));
            }
            else
            {
                // Without a window handle Invoke cannot marshal, so the rows are resized and the
                // values are written directly.
                ClearData();
                SetDisplayData(flowInfo.OriADPData, flowInfo);
            }
        }

        /// <summary>
        ///  初始化
        /// </summary>
        private void ClearData()
        {
            int depthCount = depthList.Count;
            // Rows are rebuilt only when the count changes. For example, 10 depths with 10 rows
            // keeps the grid, while 12 depths clears it and adds 12 empty rows.
            if (dataViewer1.Rows.Count == depthCount) return;
            dataViewer1.Rows.Clear();
            // With no depths the grid stays empty, because no rows are added.
            if (depthList.Count > 0)
            {
                dataViewer1.Rows.Add(depthCount);
            }
        }


        /// <summary>
        /// 展示数据
        /// </summary>
        private void SetDisplayData(ADPInfo adp, iFlowInfo obj)
        {
            string[] data;
            float flt;
            // Each index i is used in depthList, EchoSamplingList and the grid rows, which
            // ClearData sized to depthList.Count.
            for (int i = 0; i < adp.SurfaceSampling.Count; i++)
            {
                // Any cell whose value FMath.IsValid rejects keeps this placeholder. Valid values
                // are formatted with Resources.strLengthUnit as the format string.
                data = new[] { "空", "空", "空", "空", "空" };
                data[0] = depthList[i];
                flt = adp.SurfaceSampling.EchoSamplingList[i].Cell1;
                if (FMath.IsValid(flt)) data[1] = flt.ToString(Resources.strLengthUnit);
                flt = adp.SurfaceSampling.EchoSamplingList[i].Cell2;
                if (FMath.IsValid(flt)) data[2] = flt.ToString(Resources.strLengthUnit);
                flt = adp.SurfaceSampling.EchoSamplingList[i].Cell3;
                if (FMath.IsValid(flt)) data[3] = flt.ToString(Resources.strLengthUnit);
                flt = adp.SurfaceSampling.EchoSamplingList[i].Cell4;
                if (FMath.IsValid(flt)) data[4] = flt.ToString(Resources.strLengthUnit);
                dataViewer1.Rows[i].SetValues(data);
            }
           
        }

        #endregion

        #region 界面内容

        /// <summary>
        /// 界面关闭
        /// </summary>
        private void SurSamplingForm_DockStateChanged(object sender, EventArgs e)
        {
            // ChangeMenuView must be assigned before the form is hidden, because it is invoked
            // without a null check.
            if (this.IsHidden)
            {
                ChangeMenuView.Invoke();
            }
        }

        /// <summary>
        /// 深度数组
        /// </summary>
        List<string> depthList=new List<string>(); // 只保存深度

        /// <summary>
        /// 表层采样测线展示
        /// </summary>
        string[] headerData = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };
        string[] tooltipList = new string[] { Resources.strDepth, Resources.strBeam1, Resources.strBeam2, Resources.strBeam3, Resources.strBeam4 };
        int[] headerWidth = { 133, 110, 110, 110, 110 };
        int[] headerWidthEnglish = { 133, 110, 110, 110, 110 };
        /// <summary>
        /// 关闭页面
        /// </summary>
        private void SurSamplingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled. For every reason the form is hidden, so it can be
            // shown again with its state intact.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            this.Hide();
        }
        #endregion

        #region 内部成员

        /// <summary>
        /// Holds designer components that are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        /// <summary>
        /// 界面组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurSamplingForm));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SurSamplingForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SurSamplingForm_FormClosing);
            this.DockStateChanged += new System.EventHandler(this.SurSamplingForm_DockStateChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
