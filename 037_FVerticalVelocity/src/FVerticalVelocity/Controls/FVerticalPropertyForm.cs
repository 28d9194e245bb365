/*
 * A small dialog edits four acquisition settings kept in shared static state on
 * FCollector.DataStruct.IFlowSys: Dist[0], Dadcp, Duration and curWaterLevel[0]. On load, in
 * fixed-section mode, it first copies column 1 of the section table row at index sectionNum into
 * Dist[0], then fills the spin boxes from the shared values. OK writes the boxes back, advances
 * sectionNum in fixed-section mode, sets DialogResult.OK and closes, while Cancel closes without
 * writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector;

namespace FVerticalVelocity.Controls
{
    public class FVerticalPropertyForm : Form
    {
        private IContainer components = null;
        private Button btOK;
        private Button btCancel;
        private GroupBox gbVerParam;
        private Label label3;
        private Label label1;
        private NumericUpDown numIP;
        private Label lblDepth;
        private NumericUpDown numDepth;
        private NumericUpDown numPing;
        private Label label4;
        private NumericUpDown numLevel;

        public FVerticalPropertyForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 应用修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            ///应用参数配置
            FCollector.DataStruct.IFlowSys.Duration = (int)numPing.Value;
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp = (float)numDepth.Value;
            // Advancing sectionNum makes the next Load read the following table row, e.g.
            // sectionNum 2 reads row 2 now and row 3 next time.
            if (FCollector.DataStruct.IFlowSys.IsFixedSection && FCollector.DataStruct.IFlowSys.dataTableSection != null)
            {
                ++FCollector.DataStruct.IFlowSys.sectionNum;
            }
            FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dist[0] = (float)numIP.Value;
            FCollector.DataStruct.IFlowSys.curWaterLevel[0] = (float)numLevel.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 窗体载入时的属性处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FVerticalPropertyForm_Load(object sender, EventArgs e)
        {
            //断面是否固定
            if (FCollector.DataStruct.IFlowSys.IsFixedSection)
            {
                if (FCollector.DataStruct.IFlowSys.dataTableSection != null)
                {
                    // Once sectionNum reaches the row count, no row is read and Dist[0] keeps its
                    // earlier value.
                    if (FCollector.DataStruct.IFlowSys.dataTableSection.Rows.Count > FCollector.DataStruct.IFlowSys.sectionNum)
                    {
                        object pVar = FCollector.DataStruct.IFlowSys.dataTableSection.Rows[FCollector.DataStruct.IFlowSys.sectionNum][1];
                        if (pVar != null && pVar != System.DBNull.Value)
                        {
                            float lastDist;
                            // A cell that does not parse as a float is ignored, leaving Dist[0]
                            // unchanged.
                            if (float.TryParse(pVar.ToString(), out lastDist))
                            {
                                FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dist[0] = lastDist;
                            }
                        }
                    }
                }
            }
            // Each value must fall inside its box's Minimum..Maximum, or the Value setter throws,
            // e.g. a Duration below 5 fails against numPing.
            numIP.Value = (decimal)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dist[0];
            numDepth.Value = (decimal)FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.Dadcp;
            numPing.Value = FCollector.DataStruct.IFlowSys.Duration;
            numLevel.Value = (decimal)FCollector.DataStruct.IFlowSys.curWaterLevel[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The decimal int-array constructor puts the sign in the last element, so numIP's
        /// int.MinValue entry gives a Minimum of -10000.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FVerticalPropertyForm));
            this.btOK = new Button();
            this.btCancel = new Button();
            this.gbVerParam = new GroupBox();
            this.numLevel = new NumericUpDown();
            this.label4 = new Label();
            this.numPing = new NumericUpDown();
            this.label3 = new Label();
            this.label1 = new Label();
            this.numIP = new NumericUpDown();
            this.lblDepth = new Label();
            this.numDepth = new NumericUpDown();
            this.gbVerParam.SuspendLayout();
            ((ISupportInitialize)this.numLevel).BeginInit();
            ((ISupportInitialize)this.numPing).BeginInit();
            ((ISupportInitialize)this.numIP).BeginInit();
            ((ISupportInitialize)this.numDepth).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // gbVerParam
            // 
            this.gbVerParam.Controls.Add(this.numLevel);
            this.gbVerParam.Controls.Add(this.label4);
            this.gbVerParam.Controls.Add(this.numPing);
            this.gbVerParam.Controls.Add(this.label3);
            this.gbVerParam.Controls.Add(this.label1);
            this.gbVerParam.Controls.Add(this.numIP);
            this.gbVerParam.Controls.Add(this.lblDepth);
            this.gbVerParam.Controls.Add(this.numDepth);
            resources.ApplyResources(this.gbVerParam, "gbVerParam");
            this.gbVerParam.Name = "gbVerParam";
            this.gbVerParam.TabStop = false;
            // 
            // numLevel
            // 
            this.numLevel.DecimalPlaces = 2;
            resources.ApplyResources(this.numLevel, "numLevel");
            this.numLevel.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numLevel.Name = "numLevel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numPing
            // 
            resources.ApplyResources(this.numPing, "numPing");
            this.numPing.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numPing.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numPing.Name = "numPing";
            this.numPing.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numIP
            // 
            this.numIP.DecimalPlaces = 2;
            resources.ApplyResources(this.numIP, "numIP");
            this.numIP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numIP.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            this.numIP.Name = "numIP";
            // 
            // lblDepth
            // 
            resources.ApplyResources(this.lblDepth, "lblDepth");
            this.lblDepth.Name = "lblDepth";
            // 
            // numDepth
            // 
            this.numDepth.DecimalPlaces = 2;
            resources.ApplyResources(this.numDepth, "numDepth");
            this.numDepth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numDepth.Name = "numDepth";
            // 
            // FVerticalPropertyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            this.Controls.Add(this.gbVerParam);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FVerticalPropertyForm";
            this.Load += new EventHandler(this.FVerticalPropertyForm_Load);
            this.gbVerParam.ResumeLayout(false);
            this.gbVerParam.PerformLayout();
            ((ISupportInitialize)this.numLevel).EndInit();
            ((ISupportInitialize)this.numPing).EndInit();
            ((ISupportInitialize)this.numIP).EndInit();
            ((ISupportInitialize)this.numDepth).EndInit();
            this.ResumeLayout(false);
        }
    }
}
