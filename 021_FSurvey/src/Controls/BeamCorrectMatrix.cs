/*
 * Shows the current ping's ensemble number and its correction matrix as a read-only hex listing in
 * a dockable panel. SetSurveyLine attaches the panel to one survey line's current-info change
 * event, detaching from the previous line, and renders the current data at once. Each change goes
 * through ShowCurPinBeamCorrectMatrix, which switches to the UI thread and rewrites the text box.
 * Load re-renders from the stored line, and hiding the panel runs the ChangeMenuView callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;


namespace FSurvey.Controls
{
    /// <summary>
    /// 波束矫正矩阵
    /// </summary>
    public partial class BeamCorrectMatrix : DockContent
    {
        /// <summary>
        /// Last event sender seen by the change handler; it is only written there.
        /// </summary>
        FSurveyLine line;

        /// <summary>
        /// Line currently subscribed to, kept so its handler can be detached when another line is
        /// set.
        /// </summary>
        FSurveyLine surveyLine;

        /// <summary>
        /// Callback run when the panel becomes hidden; it may be null.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        /// <summary>
        /// 表单修改仪器目录视图状态
        /// </summary>
        public delegate void BeamCorrectMatrixStates();

        /// <summary>
        /// 表单修改仪器目录视图
        /// </summary>
        public event BeamCorrectMatrixStates formState;

        public BeamCorrectMatrix()
        {
            InitializeComponent();

            // The icon is replaced only for the iSAT flow type; otherwise the designer icon stays.
            if(IFlowSys.iFlowTypeDsg == iFlowTypeDsg.iSAT)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// 某个Pin仪器的数据发生改变
        /// </summary>
        private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
        {
            // The handler ignores its flowInfo argument and reads CurIflowInfo from the sender, so
            // the sender must be an FSurveyLine.
            line = sender as FSurveyLine;
            if (line == null)
            {
                return;
            }
            iFlowInfo CurIflow = line.CurIflowInfo;

            // On null data it returns without clearing, so the text box keeps its previous
            // contents.
            if (CurIflow == null)
            {
                return;
            }

            ShowCurPinBeamCorrectMatrix(CurIflow);
        }

        public void SetSurveyLine(FSurveyLine line)
        {
            if (line == null)
            {
                return;
            }

            // Detaching first keeps a single subscription even when the same line is set twice.
            if (surveyLine == null)
            {
            }
            else
            {
                surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
            }

            surveyLine = line;
            surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;
            // Renders right away rather than waiting for the next change event.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }

        /// <summary>
        /// 展示当前的Pin数据
        /// </summary>
        private void ShowCurPinBeamCorrectMatrix(iFlowInfo pinData)
        {
            // Before the handle exists nothing is drawn; the Load handler renders the data later.
            if (this.IsHandleCreated)
            {
                // Invoke blocks the calling thread until the UI thread has rebuilt the text.
                this.Invoke(new EventHandler(delegate (object a, EventArgs b)
                {
                    // Clearing first means null data leaves an empty box.
                    tbxInfos.Clear();

                    if (pinData == null)
                    {
                        return;
                    }

                    tbxInfos.AppendText(FSurvey.Properties.Resources.strEnsNmb + ": " + pinData.OriADPData.VariableLeader.PingNum.ToString() + "\r\n");

                    // An empty matrix shows only the ensemble number line.
                    if (pinData.OriADPData.CorrMatrix.IsEmpty)
                    {
                        return;
                    }

                    tbxInfos.AppendText("\r\n");

                    string matrixText = "";
                    string nextStr = "   ";

                    for (int i = 0; i < pinData.OriADPData.CorrMatrix.Value.Length; i++)
                    {
                        // Every fourth value ends its row: for i = 3, (3 + 1) % 4 == 0, so a line
                        // break follows; other values are separated by three spaces.
                        if ((i + 1) % 4 == 0)
                        {
                            nextStr = "\r\n";
                        }
                        else
                        {
                            nextStr = "   ";
                        }

                        // X8 gives eight zero-padded uppercase hex digits, e.g. 255 becomes
                        // 000000FF.
                        matrixText += pinData.OriADPData.CorrMatrix.Value[i].ToString("X8");

                        matrixText += nextStr;
                    }

                    // With six values the last row holds two and ends in spaces, so a line break
                    // is added; with eight it already ends in one.
                    if (matrixText.EndsWith("\r\n"))
                    {
                        tbxInfos.AppendText(matrixText);
                    }
                    else
                    {
                        tbxInfos.AppendText(matrixText + "\r\n");
                    }

                    tbxInfos.AppendText("\r\n");

                }));
            }
        }


        #region 界面事件

        private void BeamCorrectMatrix_Load(object sender, EventArgs e)
        {
            if (surveyLine != null)
            {
                ShowCurPinBeamCorrectMatrix(surveyLine.CurIflowInfo);
            }
        }

        private void BeamCorrectMatrix_DockStateChanged(object sender, EventArgs e)
        {
            // 当可见性发生改变时
            if (IsHidden)
            {
                // Copying the delegate to a local keeps the null check and the call on the same
                // instance.
                var methodInvoker = ChangeMenuView;
                if (methodInvoker != null)
                {
                    methodInvoker();
                }
            }
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BeamCorrectMatrix));
            this.tbxInfos = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbxInfos
            // 
            resources.ApplyResources(this.tbxInfos, "tbxInfos");
            this.tbxInfos.Name = "tbxInfos";
            // 
            // BeamCorrectMatrix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tbxInfos);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HideOnClose = true;
            this.Icon = Properties.Resources.iflow1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeamCorrectMatrix";
            this.ShowIcon = false;
            this.DockStateChanged += BeamCorrectMatrix_DockStateChanged;
            this.Load += BeamCorrectMatrix_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;

        private TextBox tbxInfos;
    }
}
