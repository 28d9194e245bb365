using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
	public partial class VelCaculateForm : System.Windows.Forms.Form
	{
		#region 代码
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelCaculateForm));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			this.gbCollect = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.numEndCell = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.numStartCell = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numE = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numD = new System.Windows.Forms.NumericUpDown();
			this.numC = new System.Windows.Forms.NumericUpDown();
			this.rbCondition2 = new System.Windows.Forms.RadioButton();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numH = new System.Windows.Forms.NumericUpDown();
			this.label34 = new System.Windows.Forms.Label();
			this.numG = new System.Windows.Forms.NumericUpDown();
			this.label33 = new System.Windows.Forms.Label();
			this.rbCondition3 = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.numF = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numB = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.numA = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.rbCondition1 = new System.Windows.Forms.RadioButton();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btDelete = new System.Windows.Forms.Button();
			this.btAdd = new System.Windows.Forms.Button();
			this.btCaculate = new System.Windows.Forms.Button();
			this.btOutPut = new System.Windows.Forms.Button();
			this.btInput = new System.Windows.Forms.Button();
			this.dgvData = new System.Windows.Forms.DataGridView();
			this.colLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDist = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gbTestResult = new System.Windows.Forms.GroupBox();
			this.numSign = new System.Windows.Forms.NumericUpDown();
			this.label19 = new System.Windows.Forms.Label();
			this.numPositive = new System.Windows.Forms.NumericUpDown();
			this.label18 = new System.Windows.Forms.Label();
			this.numTotal = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.lblDeviation = new System.Windows.Forms.Label();
			this.lblLineTest = new System.Windows.Forms.Label();
			this.lblSigntest = new System.Windows.Forms.Label();
			this.numError = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.numstd = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.numRandom = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.numDeviation = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numLine = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numSigntest = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numR2 = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.ptArea = new FCollector.Controls.PlotViewer(this.components);
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.gbCollect.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.numEndCell).BeginInit();
			((ISupportInitialize)this.numStartCell).BeginInit();
			this.groupBox5.SuspendLayout();
			((ISupportInitialize)this.numE).BeginInit();
			((ISupportInitialize)this.numD).BeginInit();
			((ISupportInitialize)this.numC).BeginInit();
			this.groupBox4.SuspendLayout();
			((ISupportInitialize)this.numH).BeginInit();
			((ISupportInitialize)this.numG).BeginInit();
			((ISupportInitialize)this.numF).BeginInit();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)this.numB).BeginInit();
			((ISupportInitialize)this.numA).BeginInit();
			((ISupportInitialize)this.dgvData).BeginInit();
			this.gbTestResult.SuspendLayout();
			((ISupportInitialize)this.numSign).BeginInit();
			((ISupportInitialize)this.numPositive).BeginInit();
			((ISupportInitialize)this.numTotal).BeginInit();
			((ISupportInitialize)this.numError).BeginInit();
			((ISupportInitialize)this.numstd).BeginInit();
			((ISupportInitialize)this.numRandom).BeginInit();
			((ISupportInitialize)this.numDeviation).BeginInit();
			((ISupportInitialize)this.numLine).BeginInit();
			((ISupportInitialize)this.numSigntest).BeginInit();
			((ISupportInitialize)this.numR2).BeginInit();
			((ISupportInitialize)this.ptArea).BeginInit();
			((ISupportInitialize)this.chart1).BeginInit();
			this.SuspendLayout();
			// 
			// gbCollect
			// 
			this.gbCollect.Controls.Add(this.groupBox2);
			this.gbCollect.Controls.Add(this.groupBox5);
			this.gbCollect.Controls.Add(this.groupBox4);
			this.gbCollect.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.gbCollect, "gbCollect");
			this.gbCollect.Name = "gbCollect";
			this.gbCollect.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.numEndCell);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.numStartCell);
			this.groupBox2.Controls.Add(this.label20);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// numEndCell
			// 
			resources.ApplyResources(this.numEndCell, "numEndCell");
			this.numEndCell.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numEndCell.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numEndCell.Name = "numEndCell";
			this.numEndCell.Value = new decimal(new int[] { 50, 0, 0, 0 });
			this.numEndCell.ValueChanged += new System.EventHandler(this.numEndCell_ValueChanged);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// numStartCell
			// 
			resources.ApplyResources(this.numStartCell, "numStartCell");
			this.numStartCell.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
			this.numStartCell.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numStartCell.Name = "numStartCell";
			this.numStartCell.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numStartCell.ValueChanged += new System.EventHandler(this.numStartCell_ValueChanged);
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.numE);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.numD);
			this.groupBox5.Controls.Add(this.numC);
			this.groupBox5.Controls.Add(this.rbCondition2);
			this.groupBox5.Controls.Add(this.label26);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// numE
			// 
			this.numE.DecimalPlaces = 4;
			resources.ApplyResources(this.numE, "numE");
			this.numE.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numE.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numE.Name = "numE";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// numD
			// 
			this.numD.DecimalPlaces = 4;
			resources.ApplyResources(this.numD, "numD");
			this.numD.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numD.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numD.Name = "numD";
			// 
			// numC
			// 
			this.numC.DecimalPlaces = 4;
			resources.ApplyResources(this.numC, "numC");
			this.numC.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numC.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numC.Name = "numC";
			// 
			// rbCondition2
			// 
			resources.ApplyResources(this.rbCondition2, "rbCondition2");
			this.rbCondition2.Name = "rbCondition2";
			this.rbCondition2.TabStop = true;
			this.rbCondition2.UseVisualStyleBackColor = true;
			this.rbCondition2.CheckedChanged += new System.EventHandler(this.rbCondition1_CheckedChanged);
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.numH);
			this.groupBox4.Controls.Add(this.label34);
			this.groupBox4.Controls.Add(this.numG);
			this.groupBox4.Controls.Add(this.label33);
			this.groupBox4.Controls.Add(this.rbCondition3);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.numF);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numH
			// 
			this.numH.DecimalPlaces = 4;
			resources.ApplyResources(this.numH, "numH");
			this.numH.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numH.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numH.Name = "numH";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// numG
			// 
			this.numG.DecimalPlaces = 4;
			resources.ApplyResources(this.numG, "numG");
			this.numG.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numG.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numG.Name = "numG";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// rbCondition3
			// 
			resources.ApplyResources(this.rbCondition3, "rbCondition3");
			this.rbCondition3.Name = "rbCondition3";
			this.rbCondition3.TabStop = true;
			this.rbCondition3.UseVisualStyleBackColor = true;
			this.rbCondition3.CheckedChanged += new System.EventHandler(this.rbCondition1_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// numF
			// 
			this.numF.DecimalPlaces = 4;
			resources.ApplyResources(this.numF, "numF");
			this.numF.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numF.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numF.Name = "numF";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.numB);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.numA);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.rbCondition1);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numB
			// 
			this.numB.DecimalPlaces = 4;
			resources.ApplyResources(this.numB, "numB");
			this.numB.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numB.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numB.Name = "numB";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// numA
			// 
			this.numA.DecimalPlaces = 4;
			resources.ApplyResources(this.numA, "numA");
			this.numA.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numA.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
			this.numA.Name = "numA";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// rbCondition1
			// 
			resources.ApplyResources(this.rbCondition1, "rbCondition1");
			this.rbCondition1.Checked = true;
			this.rbCondition1.Name = "rbCondition1";
			this.rbCondition1.TabStop = true;
			this.rbCondition1.UseVisualStyleBackColor = true;
			this.rbCondition1.CheckedChanged += new System.EventHandler(this.rbCondition1_CheckedChanged);
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btDelete
			// 
			resources.ApplyResources(this.btDelete, "btDelete");
			this.btDelete.Name = "btDelete";
			this.btDelete.UseVisualStyleBackColor = true;
			this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
			// 
			// btAdd
			// 
			resources.ApplyResources(this.btAdd, "btAdd");
			this.btAdd.Name = "btAdd";
			this.btAdd.UseVisualStyleBackColor = true;
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btCaculate
			// 
			resources.ApplyResources(this.btCaculate, "btCaculate");
			this.btCaculate.Name = "btCaculate";
			this.btCaculate.UseVisualStyleBackColor = true;
			this.btCaculate.Click += new System.EventHandler(this.btCaculate_Click);
			// 
			// btOutPut
			// 
			resources.ApplyResources(this.btOutPut, "btOutPut");
			this.btOutPut.Name = "btOutPut";
			this.btOutPut.UseVisualStyleBackColor = true;
			this.btOutPut.Click += new System.EventHandler(this.btOutPut_Click);
			// 
			// btInput
			// 
			resources.ApplyResources(this.btInput, "btInput");
			this.btInput.Name = "btInput";
			this.btInput.UseVisualStyleBackColor = true;
			this.btInput.Click += new System.EventHandler(this.btInput_Click);
			// 
			// dgvData
			// 
			this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
			this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colLevel,
			this.colNum,
			this.colDist});
			this.dgvData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			resources.ApplyResources(this.dgvData, "dgvData");
			this.dgvData.Name = "dgvData";
			this.dgvData.RowTemplate.Height = 23;
			// 
			// colLevel
			// 
			this.colLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.colLevel, "colLevel");
			this.colLevel.Name = "colLevel";
			// 
			// colNum
			// 
			this.colNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.colNum, "colNum");
			this.colNum.Name = "colNum";
			// 
			// colDist
			// 
			resources.ApplyResources(this.colDist, "colDist");
			this.colDist.Name = "colDist";
			// 
			// gbTestResult
			// 
			this.gbTestResult.Controls.Add(this.numSign);
			this.gbTestResult.Controls.Add(this.label19);
			this.gbTestResult.Controls.Add(this.numPositive);
			this.gbTestResult.Controls.Add(this.label18);
			this.gbTestResult.Controls.Add(this.numTotal);
			this.gbTestResult.Controls.Add(this.label15);
			this.gbTestResult.Controls.Add(this.lblDeviation);
			this.gbTestResult.Controls.Add(this.lblLineTest);
			this.gbTestResult.Controls.Add(this.lblSigntest);
			this.gbTestResult.Controls.Add(this.numError);
			this.gbTestResult.Controls.Add(this.label14);
			this.gbTestResult.Controls.Add(this.numstd);
			this.gbTestResult.Controls.Add(this.label12);
			this.gbTestResult.Controls.Add(this.numRandom);
			this.gbTestResult.Controls.Add(this.label11);
			this.gbTestResult.Controls.Add(this.numDeviation);
			this.gbTestResult.Controls.Add(this.label10);
			this.gbTestResult.Controls.Add(this.numLine);
			this.gbTestResult.Controls.Add(this.label9);
			this.gbTestResult.Controls.Add(this.numSigntest);
			this.gbTestResult.Controls.Add(this.label8);
			this.gbTestResult.Controls.Add(this.numR2);
			this.gbTestResult.Controls.Add(this.label7);
			resources.ApplyResources(this.gbTestResult, "gbTestResult");
			this.gbTestResult.Name = "gbTestResult";
			this.gbTestResult.TabStop = false;
			// 
			// numSign
			// 
			resources.ApplyResources(this.numSign, "numSign");
			this.numSign.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numSign.Name = "numSign";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// numPositive
			// 
			this.numPositive.DecimalPlaces = 1;
			resources.ApplyResources(this.numPositive, "numPositive");
			this.numPositive.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numPositive.Name = "numPositive";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// numTotal
			// 
			resources.ApplyResources(this.numTotal, "numTotal");
			this.numTotal.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numTotal.Name = "numTotal";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// lblDeviation
			// 
			resources.ApplyResources(this.lblDeviation, "lblDeviation");
			this.lblDeviation.Name = "lblDeviation";
			// 
			// lblLineTest
			// 
			resources.ApplyResources(this.lblLineTest, "lblLineTest");
			this.lblLineTest.Name = "lblLineTest";
			// 
			// lblSigntest
			// 
			resources.ApplyResources(this.lblSigntest, "lblSigntest");
			this.lblSigntest.Name = "lblSigntest";
			// 
			// numError
			// 
			this.numError.DecimalPlaces = 2;
			resources.ApplyResources(this.numError, "numError");
			this.numError.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numError.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numError.Name = "numError";
			this.numError.ValueChanged += new System.EventHandler(this.numError_ValueChanged);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// numstd
			// 
			this.numstd.DecimalPlaces = 1;
			resources.ApplyResources(this.numstd, "numstd");
			this.numstd.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numstd.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numstd.Name = "numstd";
			this.numstd.ValueChanged += new System.EventHandler(this.numstd_ValueChanged);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// numRandom
			// 
			this.numRandom.DecimalPlaces = 1;
			resources.ApplyResources(this.numRandom, "numRandom");
			this.numRandom.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRandom.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numRandom.Name = "numRandom";
			this.numRandom.ValueChanged += new System.EventHandler(this.numRandom_ValueChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// numDeviation
			// 
			this.numDeviation.DecimalPlaces = 2;
			resources.ApplyResources(this.numDeviation, "numDeviation");
			this.numDeviation.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numDeviation.Name = "numDeviation";
			this.numDeviation.ValueChanged += new System.EventHandler(this.numDeviation_ValueChanged);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// numLine
			// 
			this.numLine.DecimalPlaces = 2;
			resources.ApplyResources(this.numLine, "numLine");
			this.numLine.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numLine.Name = "numLine";
			this.numLine.ValueChanged += new System.EventHandler(this.numLine_ValueChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// numSigntest
			// 
			this.numSigntest.DecimalPlaces = 2;
			resources.ApplyResources(this.numSigntest, "numSigntest");
			this.numSigntest.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numSigntest.Name = "numSigntest";
			this.numSigntest.ValueChanged += new System.EventHandler(this.numSigntest_ValueChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// numR2
			// 
			this.numR2.DecimalPlaces = 4;
			resources.ApplyResources(this.numR2, "numR2");
			this.numR2.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numR2.Name = "numR2";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// ptArea
			// 
			resources.ApplyResources(this.ptArea, "ptArea");
			this.ptArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ptArea.Name = "ptArea";
			this.ptArea.ToolMsgList = null;
			// 
			// chart1
			// 
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Name = "Legend1";
			this.chart1.Legends.Add(legend1);
			resources.ApplyResources(this.chart1, "chart1");
			this.chart1.Name = "chart1";
			// 
			// VelCaculateForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chart1);
			this.Controls.Add(this.gbTestResult);
			this.Controls.Add(this.btDelete);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btCaculate);
			this.Controls.Add(this.ptArea);
			this.Controls.Add(this.btOutPut);
			this.Controls.Add(this.btInput);
			this.Controls.Add(this.dgvData);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.gbCollect);
			this.Name = "VelCaculateForm";
			this.gbCollect.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.numEndCell).EndInit();
			((ISupportInitialize)this.numStartCell).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((ISupportInitialize)this.numE).EndInit();
			((ISupportInitialize)this.numD).EndInit();
			((ISupportInitialize)this.numC).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((ISupportInitialize)this.numH).EndInit();
			((ISupportInitialize)this.numG).EndInit();
			((ISupportInitialize)this.numF).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)this.numB).EndInit();
			((ISupportInitialize)this.numA).EndInit();
			((ISupportInitialize)this.dgvData).EndInit();
			this.gbTestResult.ResumeLayout(false);
			this.gbTestResult.PerformLayout();
			((ISupportInitialize)this.numSign).EndInit();
			((ISupportInitialize)this.numPositive).EndInit();
			((ISupportInitialize)this.numTotal).EndInit();
			((ISupportInitialize)this.numError).EndInit();
			((ISupportInitialize)this.numstd).EndInit();
			((ISupportInitialize)this.numRandom).EndInit();
			((ISupportInitialize)this.numDeviation).EndInit();
			((ISupportInitialize)this.numLine).EndInit();
			((ISupportInitialize)this.numSigntest).EndInit();
			((ISupportInitialize)this.numR2).EndInit();
			((ISupportInitialize)this.ptArea).EndInit();
			((ISupportInitialize)this.chart1).EndInit();
			this.ResumeLayout(false);
		}



		#endregion
		#endregion


	}
}
