/*
 * A WinForms dialog collects averaging settings for sampled data, then either applies them or
 * exports averaged results to CSV. On load it bounds the layer and depth range spinners from the
 * first original record of the first line. The calculate button copies every control value into
 * manager.avgSet and asks the manager to refresh its lines and chart. Export builds a CSV header
 * whose layer columns follow the first averaged entry, then hands writing to
 * DataFunction.DataAverageOutPut. The manager arrives through the one-argument constructor and is
 * read by each handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iPCollector.DataStruct;
using iPCollector.Functions;

namespace iPDataProcess.Controls.SystemSet
{
    /// <summary>
    /// 取样样本数据平均
    /// </summary>
    public class DataAverageForm : Form
    {
		private brateZaManager manager;							//抽样数据视图管理
		private HistoryDirectory historyDirectory;				//历史记录路径管理

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btOutPut;
		private System.Windows.Forms.ComboBox cbxStyle;
		private System.Windows.Forms.CheckBox cbHour;
		private System.Windows.Forms.RadioButton rbTime;
		private System.Windows.Forms.NumericUpDown numTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox gbMethod;
		private System.Windows.Forms.RadioButton rbGroupId;
		private System.Windows.Forms.NumericUpDown numPing;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbDepth;
		private System.Windows.Forms.RadioButton rbLayer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numDepthRangeMax;
		private System.Windows.Forms.NumericUpDown numLayerRangeMax;
		private System.Windows.Forms.NumericUpDown numDepthRangeMin;
		private System.Windows.Forms.NumericUpDown numLayerRangeMin;
		private System.Windows.Forms.Button btCaculate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numLayer;

		/// <summary>
		/// Chains to the parameterless constructor, so the controls and historyDirectory exist
		/// before the manager is stored.
		/// </summary>
		public DataAverageForm(brateZaManager manager) : this()
		{
			this.manager = manager;
		}

		public DataAverageForm()
		{
			InitializeComponent();
			historyDirectory = new HistoryDirectory();
		}
		/// <summary>
		/// 设置初始化
		/// </summary>
        private void AvgSetInit()
		{
		    cbxStyle.SelectedIndex = manager.avgSet.TimeStyle;
			cbHour.Checked = manager.avgSet.IsCheckHour;
			if (manager.avgSet.AvgStyle == 0)
			    rbGroupId.Checked = true;
			else
                rbTime.Checked = true;
			numPing.Value = manager.avgSet.PingNum;
			if (manager.avgSet.RangeStyle == 0)
				rbLayer.Checked = true;
			else
				rbDepth.Checked = true;
			numLayer.Value = manager.avgSet.LayerNum;
			numTime.Value = (decimal)manager.avgSet.TimeNum;
		}
		/// <summary>
		/// 窗口加载
		/// </summary>
		private void DataAverageForm_Load(object sender, EventArgs e)
		{
			cbxStyle.SelectedIndex = 1;
			// With no lines loaded, the range spinners keep their designer defaults.
			if (manager.Lines.Count() <= 0)
				return;
			numLayerRangeMin.Minimum = decimal.One;
			// Layer range spans 1 to the first record's WN; with WN = 30 both spinners allow 1 to
			// 30.
			numLayerRangeMin.Maximum = manager.Lines[0].oriData[0].WN;
			numLayerRangeMax.Minimum = decimal.One;
			numLayerRangeMax.Maximum = numLayerRangeMin.Maximum;
			// Depth bounds come from the first and last DepthList entries, rounded to the
			// spinners' two decimal places; depths 0.456 to 12.341 give 0.46 to 12.34.
			numDepthRangeMin.Minimum = (decimal)Math.Round(manager.Lines[0].oriData[0].DepthList[0], 2);
			double abDepth = manager.Lines[0].oriData[0].DepthList[manager.Lines[0].oriData[0].DepthList.Count() - 1];
			numDepthRangeMin.Maximum = (decimal)Math.Round(abDepth, 2);
			numDepthRangeMax.Minimum = numDepthRangeMin.Minimum;
			numDepthRangeMax.Maximum = numDepthRangeMin.Maximum;
			// Values are assigned only after both bounds are set, so each lands inside its range;
			// min starts at the low bound and max at the high bound, selecting the whole span.
			numLayerRangeMin.Value = numLayerRangeMin.Minimum;
			numLayerRangeMax.Value = numLayerRangeMax.Maximum;
			numDepthRangeMin.Value = numDepthRangeMin.Minimum;
			numDepthRangeMax.Value = numDepthRangeMax.Maximum;
		}
		/// <summary>
		/// 计算平均
		/// </summary>
		private void btCaculate_Click(object sender, EventArgs e)
        {
			if (manager.Lines.Count() <= 0)
				return;
			// Marks the settings as chosen by the user rather than defaults.
			manager.avgSet.isDefault = false;
			manager.avgSet.TimeStyle = cbxStyle.SelectedIndex;
			manager.avgSet.IsCheckHour = cbHour.Checked;
			// Radio choices are stored as codes: 0 for group-id averaging or layer range, 1 for
			// the alternative.
			manager.avgSet.AvgStyle = !rbGroupId.Checked ? 1 : 0;
			manager.avgSet.PingNum = (int)numPing.Value;
			manager.avgSet.RangeStyle = !rbLayer.Checked ? 1 : 0;
			manager.avgSet.LayerNum = (int)numLayer.Value;
			// Only the checked range pair is written; layer bounds are rounded to whole layer
			// numbers.
			if (rbLayer.Checked)
			{
				manager.avgSet.StartRange = (double)Math.Round(numLayerRangeMin.Value);
				manager.avgSet.EndRange = (double)Math.Round(numLayerRangeMax.Value);
			}
			else if (rbDepth.Checked)
			{
				manager.avgSet.StartRange = (double)numDepthRangeMin.Value;
				manager.avgSet.EndRange = (double)numDepthRangeMax.Value;
			}
			// Math.Abs guarantees a non-negative time span.
			manager.avgSet.TimeNum = Math.Abs((double)numTime.Value);
			// Runs only after every setting is written, so the refresh sees the complete new
			// configuration.
			manager.RefreshLineAndChartInfo(sender, e);
		}
		/// <summary>
		/// 导出
		/// </summary>
		private void btOutPut_Click(object sender, EventArgs e)
		{
			if (manager.Lines.Count() <= 0)
				return;
			var fileDialog = new SaveFileDialog();
			fileDialog.Title = iPDataProcess.Properties.Resources.strSaveFile;
			fileDialog.Filter = "CSV|*.csv";
			fileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
			if (fileDialog.ShowDialog() != DialogResult.OK)
				return;
			// Aborts before anything is written if the chosen file is held open elsewhere.
			if (FileFunction.FileIsOpen(fileDialog.FileName))
			{
				MessageBox.Show(iPDataProcess.Properties.Resources.strFileOpen);
				return;
			}
			// Remembers the folder so the next save dialog starts there.
			historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(fileDialog.FileName));
			string headerLine = "";
			//先写首列坐标参考值
			headerLine += iPDataProcess.Properties.Resources.strDataGroupId + "," + iPDataProcess.Properties.Resources.strObserveTime + "," + iPDataProcess.Properties.Resources.strWaterDepth + ","
							+ iPDataProcess.Properties.Resources.strLatitude + "," + iPDataProcess.Properties.Resources.strLongitude + "," + iPDataProcess.Properties.Resources.strShipVel + "," + iPDataProcess.Properties.Resources.strShipDir + ",";
			//再写各层的名称
			for (int i = 0; i < manager.ExtractAVGDataList[0].AvgVcell.Count; i++)
			{
				// Each averaged layer adds a velocity and a direction column; three AvgVcell
				// entries give 7 fixed plus 6 columns, each followed by a comma.
				headerLine += iPDataProcess.Properties.Resources.strLayer + (i + 1) + iPDataProcess.Properties.Resources.strVelValue + "," + iPDataProcess.Properties.Resources.strLayer + (i + 1) + iPDataProcess.Properties.Resources.strDir + ",";
			}
			// CRLF terminates the header row before the data rows are appended.
			headerLine += "\r\n";
			DataFunction.DataAverageOutPut(headerLine, manager, fileDialog.FileName);
			MessageBox.Show(iPDataProcess.Properties.Resources.strDataOutPut);
		}
		/// <summary>
		/// 控制范围上下限
		/// </summary>
		private void numLayerRangeMin_ValueChanged(object sender, EventArgs e)
		{
			// Raising min above max pushes max up to the same value, keeping min ≤ max.
			if (numLayerRangeMin.Value > numLayerRangeMax.Value)
			{
				numLayerRangeMax.Value = numLayerRangeMin.Value;
			}
		}
		/// <summary>
		/// 控制范围上下限
		/// </summary>
		private void numDepthRangeMin_ValueChanged(object sender, EventArgs e)
		{
			// Same rule for depth: max follows min upward, for example min 5.00 over max 3.00 sets
			// max to 5.00.
			if (numDepthRangeMin.Value > numDepthRangeMax.Value)
			{
				numDepthRangeMax.Value = numDepthRangeMin.Value;
			}
		}
        /// <summary>
        /// Releases the designer's component container before base disposal.
        /// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataAverageForm));
			this.btOutPut = new System.Windows.Forms.Button();
			this.btCaculate = new System.Windows.Forms.Button();
			this.gbMethod = new System.Windows.Forms.GroupBox();
			this.cbHour = new System.Windows.Forms.CheckBox();
			this.numTime = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.rbTime = new System.Windows.Forms.RadioButton();
			this.cbxStyle = new System.Windows.Forms.ComboBox();
			this.rbGroupId = new System.Windows.Forms.RadioButton();
			this.numPing = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numDepthRangeMax = new System.Windows.Forms.NumericUpDown();
			this.numLayer = new System.Windows.Forms.NumericUpDown();
			this.rbDepth = new System.Windows.Forms.RadioButton();
			this.numLayerRangeMax = new System.Windows.Forms.NumericUpDown();
			this.rbLayer = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.numLayerRangeMin = new System.Windows.Forms.NumericUpDown();
			this.numDepthRangeMin = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.gbMethod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPing)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDepthRangeMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayerRangeMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayerRangeMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDepthRangeMin)).BeginInit();
			this.SuspendLayout();
			// 
			// btOutPut
			// 
			resources.ApplyResources(this.btOutPut, "btOutPut");
			this.btOutPut.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btOutPut.Name = "btOutPut";
			this.btOutPut.UseVisualStyleBackColor = false;
			this.btOutPut.Click += new System.EventHandler(this.btOutPut_Click);
			// 
			// btCaculate
			// 
			resources.ApplyResources(this.btCaculate, "btCaculate");
			this.btCaculate.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btCaculate.Name = "btCaculate";
			this.btCaculate.UseVisualStyleBackColor = false;
			this.btCaculate.Click += new System.EventHandler(this.btCaculate_Click);
			// 
			// gbMethod
			// 
			resources.ApplyResources(this.gbMethod, "gbMethod");
			this.gbMethod.Controls.Add(this.cbxStyle);
			this.gbMethod.Controls.Add(this.rbGroupId);
			this.gbMethod.Controls.Add(this.cbHour);
			this.gbMethod.Controls.Add(this.rbTime);
			this.gbMethod.Controls.Add(this.numPing);
			this.gbMethod.Controls.Add(this.numTime);
			this.gbMethod.Controls.Add(this.label2);
			this.gbMethod.Controls.Add(this.label4);
			this.gbMethod.Controls.Add(this.label1);
			this.gbMethod.Name = "gbMethod";
			this.gbMethod.TabStop = false;
			// 
			// cbHour
			// 
			resources.ApplyResources(this.cbHour, "cbHour");
			this.cbHour.Name = "cbHour";
			this.cbHour.UseVisualStyleBackColor = true;
			// 
			// numTime
			// 
			resources.ApplyResources(this.numTime, "numTime");
			this.numTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numTime.Name = "numTime";
			this.numTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// rbTime
			// 
			resources.ApplyResources(this.rbTime, "rbTime");
			this.rbTime.Name = "rbTime";
			this.rbTime.TabStop = true;
			this.rbTime.UseVisualStyleBackColor = true;
			// 
			// cbxStyle
			// 
			resources.ApplyResources(this.cbxStyle, "cbxStyle");
			this.cbxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStyle.FormattingEnabled = true;
			this.cbxStyle.Items.AddRange(new object[] {
            resources.GetString("cbxStyle.Items"),
            resources.GetString("cbxStyle.Items1"),
            resources.GetString("cbxStyle.Items2")});
			this.cbxStyle.Name = "cbxStyle";
			// 
			// rbGroupId
			// 
			resources.ApplyResources(this.rbGroupId, "rbGroupId");
			this.rbGroupId.Checked = true;
			this.rbGroupId.Name = "rbGroupId";
			this.rbGroupId.TabStop = true;
			this.rbGroupId.UseVisualStyleBackColor = true;
			// 
			// numPing
			// 
			resources.ApplyResources(this.numPing, "numPing");
			this.numPing.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numPing.Name = "numPing";
			this.numPing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.numDepthRangeMax);
			this.groupBox1.Controls.Add(this.numLayer);
			this.groupBox1.Controls.Add(this.numLayerRangeMax);
			this.groupBox1.Controls.Add(this.numDepthRangeMin);
			this.groupBox1.Controls.Add(this.numLayerRangeMin);
			this.groupBox1.Controls.Add(this.rbDepth);
			this.groupBox1.Controls.Add(this.rbLayer);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// numDepthRangeMax
			// 
			resources.ApplyResources(this.numDepthRangeMax, "numDepthRangeMax");
			this.numDepthRangeMax.DecimalPlaces = 2;
			this.numDepthRangeMax.Name = "numDepthRangeMax";
			// 
			// numLayer
			// 
			resources.ApplyResources(this.numLayer, "numLayer");
			this.numLayer.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numLayer.Name = "numLayer";
			this.numLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// rbDepth
			// 
			resources.ApplyResources(this.rbDepth, "rbDepth");
			this.rbDepth.Name = "rbDepth";
			this.rbDepth.TabStop = true;
			this.rbDepth.UseVisualStyleBackColor = true;
			// 
			// numLayerRangeMax
			// 
			resources.ApplyResources(this.numLayerRangeMax, "numLayerRangeMax");
			this.numLayerRangeMax.Name = "numLayerRangeMax";
			// 
			// rbLayer
			// 
			resources.ApplyResources(this.rbLayer, "rbLayer");
			this.rbLayer.Checked = true;
			this.rbLayer.Name = "rbLayer";
			this.rbLayer.TabStop = true;
			this.rbLayer.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// numLayerRangeMin
			// 
			resources.ApplyResources(this.numLayerRangeMin, "numLayerRangeMin");
			this.numLayerRangeMin.Name = "numLayerRangeMin";
			this.numLayerRangeMin.ValueChanged += new System.EventHandler(this.numLayerRangeMin_ValueChanged);
			// 
			// numDepthRangeMin
			// 
			resources.ApplyResources(this.numDepthRangeMin, "numDepthRangeMin");
			this.numDepthRangeMin.DecimalPlaces = 2;
			this.numDepthRangeMin.Name = "numDepthRangeMin";
			this.numDepthRangeMin.ValueChanged += new System.EventHandler(this.numDepthRangeMin_ValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// DataAverageForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbMethod);
			this.Controls.Add(this.btCaculate);
			this.Controls.Add(this.btOutPut);
			this.Name = "DataAverageForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.DataAverageForm_Load);
			this.gbMethod.ResumeLayout(false);
			this.gbMethod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPing)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDepthRangeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayerRangeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLayerRangeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDepthRangeMin)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
