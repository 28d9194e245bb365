/*
 * Edits the processing settings held in manager.CurParaSet through a fixed-size dialog. On Load,
 * LoadParam copies each setting into its control. On OK, GetParam copies the controls back into
 * the same object and WriteValue rewrites DISPLAY.ini in the startup folder from it. Cancel closes
 * without touching either. Several integer settings are flags in which 0 means the checked state.
 * The form must be built with the manager constructor, because every handler reads manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using HCollector.FunctionClass;
using iPCollector.DataStruct;

namespace iPDataProcess.Controls.SystemSet
{
    public class ParaSetForm : Form
    {
        /// <summary>
        /// Builds the controls and fixes the INI path beside the executable; manager stays null
        /// here.
        /// </summary>
        public ParaSetForm()
        {
            InitializeComponent();
            displayfilePath = Application.StartupPath + @"\DISPLAY.ini";
        }

        /// <summary>
        /// Chains to this() so the controls and the file path exist before the manager is stored.
        /// </summary>
        public ParaSetForm(brateZaManager manager) : this()
        {
            this.manager = manager;
        }

        /// <summary>
        /// Target of WriteValue, which empties this file and then rewrites it.
        /// </summary>
        private string displayfilePath;

        /// <summary>
        /// Mirrors rbThreeBeam's checked state so that rbThreeBeam_Click can toggle the lone radio
        /// button off again.
        /// </summary>
        private bool rbcheckstate = false;

        /// <summary>
        /// Source and destination of every setting: LoadParam reads CurParaSet, and GetParam
        /// changes the same object in place.
        /// </summary>
        private brateZaManager manager = null;
        /// <summary>
        /// Wired to Load in InitializeComponent, so the controls are filled before the form first
        /// appears.
        /// </summary>
        private void ParaSetForm_Load(object sender, EventArgs e)
        {

            LoadParam();
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        private void LoadParam()
        {
            #region 设置参考系统

            // A Reference value that matches none of the four cases leaves all four buttons
            // unchecked; GetParam then matches none either and leaves Reference as it was.
            switch ((ReferType)manager.CurParaSet.Reference)
            {
                case ReferType.Btm:
                    rbBottom.Checked = true;
                    break;
                case ReferType.GGA:
                    rbGGA.Checked = true;
                    break;
                case ReferType.VTG:
                    rbVTG.Checked = true;
                    break;
                case ReferType.None:
                    rbNone.Checked = true;
                    break;
            }

            #endregion

            #region 船头定向参考系统

            // Any nonzero value selects the outer compass, and GetParam writes it back as 1, so a
            // stored 2 becomes 1 after OK.
            if (manager.CurParaSet.ReferHeading == 0)
            {
                rbInnerCompass.Checked = true;
            }
            else
            {
                rbOuterCompass.Checked = true;
            } 


            #endregion

            #region 船只吃水

            // Setting Value outside a NumericUpDown's Minimum..Maximum throws
            // ArgumentOutOfRangeException. The stored values must therefore fit the designer
            // ranges: 0–200 here, 0–360 for declination, 0–10 for the velocity limits, 0–255 for
            // correlations and the default 0–100 for the depth range.
            this.numDadcp.Value = (decimal)manager.CurParaSet.Draught;
            #endregion

            #region 磁偏角

            this.numAngle.Value = (decimal)manager.CurParaSet.Declination;
            #endregion

            #region 垂直流速限差

            this.numVerVel.Value = (decimal)manager.CurParaSet.MaxVerVel;
            #endregion

            #region 最低相关系数

            // LowCorr is an int, so it widens to decimal without a cast.
            this.numLowCor.Value = manager.CurParaSet.LowCorr;
            #endregion

            #region 最大单船速

            this.numSpeedErr.Value = (decimal)manager.CurParaSet.MaxErrVel;
            
            #endregion

            #region 底部轨迹的最低相关系数

            this.numBtmCorr.Value = manager.CurParaSet.LowCorrBtm;
            #endregion

            #region 底部轨迹错误速度

            this.numBtmErrVel.Value = (decimal)manager.CurParaSet.BtmErrVel;
            #endregion

            #region 开启波束删除功能
            
            // Inverted flag: bDelBeam 0 checks the box. Changing Checked raises
            // cbDelBeam_CheckedChanged, which enables or disables cbBeam to match.
            this.cbDelBeam.Checked= manager.CurParaSet.bDelBeam ==0;
            #endregion

            #region 剔除无效数据
            
            this.numBtmMaxVel.Value = (decimal)manager.CurParaSet.BtmMaxVel;
            #endregion

            #region 三波束解算

            // ThreeBeam 0 means checked. Seeding rbcheckstate here makes the first click toggle
            // from the loaded state.
            this.rbThreeBeam.Checked = manager.CurParaSet.ThreeBeam == 0;
            this.rbcheckstate = this.rbThreeBeam.Checked;
            #endregion

            #region 水层最大流速
            this.numWaterMaxVel.Value = (decimal)manager.CurParaSet.WaterMaxVel;
            #endregion

            #region 波束删除开始层
            // Stores the index, not the item text. The list has four items, so DelBeam must be
            // -1..3 or the assignment throws.
            this.cbBeam.SelectedIndex = manager.CurParaSet.DelBeam ;
            #endregion

            #region 采样水深选择
            // Also an index into a three-item list, so stored 0 shows "1" and only -1..2 are
            // accepted.
            this.cbDepthSelect.SelectedIndex = manager.CurParaSet.DepthSelect;
            #endregion

            #region 仪器剖面数据显示方式
            if (manager.CurParaSet.InsDisType == 0)
            {
                this.rbSurface.Checked = true;
            }
            else
            {
                this.rbSeaBed.Checked = true;
            }
            #endregion

            #region  数据采集方式

            if (manager.CurParaSet.DataColWay == 0)
            {
                this.rbGo.Checked = true;
            }
            else
            {
                this.rbFixedPoint.Checked = true;
            }

            #endregion

            #region 设定河床质深

            // DepthRange needs at least two elements. GetParam writes back into this same array.
            this.numRangeMin.Value = (decimal)manager.CurParaSet.DepthRange[0];
            this.numRangeMax.Value = (decimal)manager.CurParaSet.DepthRange[1];
            #endregion

            #region 水深滤波

            // The filter flags are applied only when exactly three are stored; otherwise the boxes
            // keep their unchecked designer state. GetParam always rebuilds three entries, so OK
            // normalises the array.
            if (manager.CurParaSet.DepthFilter.Count() == 3)
            {
                this.cbWeightDepth.Checked = manager.CurParaSet.DepthFilter[0] == 1;

                this.cbFiliter.Checked = manager.CurParaSet.DepthFilter[1] == 1;

                this.cbBtmFiliter.Checked = manager.CurParaSet.DepthFilter[2] == 1;
            }
            #endregion
        }

        /// <summary>
        /// 确定按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            // GetParam must run first so that WriteValue writes the values just edited.
            GetParam();
            WriteValue();
            // Setting DialogResult on a modal dialog already ends it; the caller can test for OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public void GetParam()
        {
            #region 获取参考系统
            // The four buttons share groupBox1, so at most one is checked. The order of tests does
            // not change the result.
            if (this.rbBottom.Checked)
            {
                manager.CurParaSet.Reference = (int)ReferType.Btm;
            }
            else if (this.rbGGA.Checked)
            {
                manager.CurParaSet.Reference = (int)ReferType.GGA;
            }
            else if (this.rbVTG.Checked)
            {
                manager.CurParaSet.Reference = (int)ReferType.VTG;
            }
            else if (this.rbNone.Checked)
            {
                manager.CurParaSet.Reference = (int)ReferType.None;
            }

            #endregion

            #region 获取船舶定向参考系统

            // Inner compass gives 0, outer gives 1, matching the test in LoadParam.
            manager.CurParaSet.ReferHeading = this.rbInnerCompass.Checked ? 0 : 1;

            #endregion

            #region 船只吃水

            manager.CurParaSet.Draught = (float)this.numDadcp.Value;
            #endregion

            #region 磁偏角

            manager.CurParaSet.Declination = (float)this.numAngle.Value;
            #endregion

            #region 垂直流速限差

            manager.CurParaSet.MaxVerVel = (float)this.numVerVel.Value;
            #endregion

            #region 最低相关系数

            // Convert.ToInt32 rounds a decimal to the nearest integer. numLowCor has no decimal
            // places, so its value is already whole.
            manager.CurParaSet.LowCorr = Convert.ToInt32(this.numLowCor.Value);

            #endregion

            #region 最大单船速

            manager.CurParaSet.MaxErrVel = (float)this.numSpeedErr.Value;
            
            #endregion

            #region 底部轨迹的最低相关系数

            manager.CurParaSet.LowCorrBtm = Convert.ToInt32(this.numBtmCorr.Value);
            #endregion

            #region 底部轨迹错误速度

            manager.CurParaSet.BtmErrVel = (float)this.numBtmErrVel.Value;
            #endregion

            #region 波束删除开始层
            // Yields -1 if nothing is selected.
            manager.CurParaSet.DelBeam = this.cbBeam.SelectedIndex ;
            #endregion

            #region 开启波束删除功能

            // Inverted like LoadParam: checked stores 0 and unchecked stores 1.
            manager.CurParaSet.bDelBeam = this.cbDelBeam.Checked ? 0 : 1;
            #endregion

            #region 剔除无效数据

            manager.CurParaSet.BtmMaxVel = (float)this.numBtmMaxVel.Value;
            #endregion

            #region 三波束解算

            // Checked stores 0; the button's state depends on rbcheckstate toggling through
            // rbThreeBeam_Click.
            manager.CurParaSet.ThreeBeam = this.rbThreeBeam.Checked ? 0 : 1;
            #endregion

            #region 水层最大流速
            manager.CurParaSet.WaterMaxVel =(float)this.numWaterMaxVel.Value;
            #endregion

            #region 采样水深选择
            manager.CurParaSet.DepthSelect = this.cbDepthSelect.SelectedIndex;
            #endregion

            #region 仪器剖面数据显示方式
            manager.CurParaSet.InsDisType = this.rbSurface.Checked ? 0 : 1;
            #endregion

            #region 设定河床质深

            // Writes into the existing array rather than replacing it.
            manager.CurParaSet.DepthRange[0] = (float)this.numRangeMin.Value;
            manager.CurParaSet.DepthRange[1] = (float)this.numRangeMax.Value;
            #endregion

            #region  数据采集方式

            manager.CurParaSet.DataColWay = this.rbGo.Checked ? 0 : 1;

            #endregion

            #region 水深滤波

            // Builds one 0/1 flag per box in the fixed order weight depth, depth filter, bottom
            // filter, which matches the indices LoadParam reads. For example, only the bottom
            // filter checked gives [0,0,1].
            List<int> lstFiliter = new List<int>();

            if (this.cbWeightDepth.Checked)
            {
                lstFiliter.Add(1);
            }
            else
            {
                lstFiliter.Add(0);
            }

            if (this.cbFiliter.Checked)
            {
                lstFiliter.Add(1);
            }
            else
            {
                lstFiliter.Add(0);
            }

            if (this.cbBtmFiliter.Checked)
            {
                lstFiliter.Add(1);
            }
            else
            {
                lstFiliter.Add(0);
            }

            manager.CurParaSet.DepthFilter = lstFiliter.ToArray();
            #endregion
        }

        /// <summary>
        /// Empties DISPLAY.ini first so that no key from an earlier write survives, then writes
        /// every setting under section "iPDataProcess" through INIClass. Several key names differ
        /// from the property names: MaxVerVel goes to MaxErrVer, LowCorr to MinVerCor, BtmErrVel to
        /// MaxBtmErrVel and bDelBeam to DelBeam1. Code that reads the file must use these keys.
        /// </summary>
        private void WriteValue()
        {
            File.WriteAllText(this.displayfilePath, "");
            INIClass ini = new INIClass(this.displayfilePath);
            string sec = "";
            sec = "iPDataProcess";
            ini.WriteValue(sec, "iReference", manager.CurParaSet.Reference.ToString());
            ini.WriteValue(sec, "iReferHead", manager.CurParaSet.ReferHeading.ToString());
            ini.WriteValue(sec, "Draught", manager.CurParaSet.Draught.ToString());
            ini.WriteValue(sec, "Declination", manager.CurParaSet.Declination.ToString());
            ini.WriteValue(sec, "MaxErrVer", manager.CurParaSet.MaxVerVel.ToString());
            ini.WriteValue(sec, "MinVerCor", manager.CurParaSet.LowCorr.ToString());
            ini.WriteValue(sec, "MaxErrVel", manager.CurParaSet.MaxErrVel.ToString());
            ini.WriteValue(sec, "MinBtmCor", manager.CurParaSet.LowCorrBtm.ToString());
            ini.WriteValue(sec, "MaxBtmErrVel", manager.CurParaSet.BtmErrVel.ToString());
            ini.WriteValue(sec, "DelBeam", manager.CurParaSet.DelBeam.ToString());
            ini.WriteValue(sec, "DelBeam1", manager.CurParaSet.bDelBeam.ToString());
            ini.WriteValue(sec, "BtmMaxVel", manager.CurParaSet.BtmMaxVel.ToString());
            ini.WriteValue(sec, "ThreeBeam", manager.CurParaSet.ThreeBeam.ToString());
            ini.WriteValue(sec, "WaterMaxVel", manager.CurParaSet.WaterMaxVel.ToString());
            ini.WriteValue(sec, "DepthSelect", manager.CurParaSet.DepthSelect.ToString());
            ini.WriteValue(sec, "InsDisType", manager.CurParaSet.InsDisType.ToString());
            ini.WriteValue(sec, "DataColWay", manager.CurParaSet.DataColWay.ToString());
            // Arrays are stored comma-joined: DepthRange {0,5} becomes "0,5" and DepthFilter
            // {1,0,1} becomes "1,0,1".
            ini.WriteValue(sec, "DepthRange", string.Join(",", manager.CurParaSet.DepthRange));
            ini.WriteValue(sec, "iDepthFilter", string.Join(",", manager.CurParaSet.DepthFilter));
        }

        /// <summary>
        /// 开启波束删除功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDelBeam_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps cbBeam editable only while beam deletion is on. The handler also runs when
            // LoadParam sets Checked to a new value.
            if (this.cbDelBeam.Checked)
            {
                this.cbBeam.Enabled = true;
            }
            else
            {
                this.cbBeam.Enabled = false;
            }
        }

        /// <summary>
        /// rbThreeBeam has no sibling radio button, and clicking a checked radio button leaves it
        /// checked. This handler flips it using rbcheckstate, because by the time Click fires,
        /// Checked no longer shows the prior state. Example: loaded ThreeBeam 0 makes it checked
        /// with the state true; a click unchecks it and sets false; the next click checks it again.
        /// </summary>
        private void rbThreeBeam_Click(object sender, EventArgs e)
        {
            if (this.rbcheckstate)
            {
                this.rbThreeBeam.Checked = false;
                this.rbcheckstate = false;
            }
            else
            {
                this.rbThreeBeam.Checked = true;
                this.rbcheckstate = true;
            }

        }

        /// <summary>
        /// Skips GetParam and WriteValue, so CurParaSet and DISPLAY.ini keep their earlier values.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Container for designer components; Dispose frees it only when called with disposing
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets the ranges, list items and visibility that LoadParam relies
        /// on, and wires the Load, Click and CheckedChanged handlers. Captions come from the
        /// resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbBottom = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbVTG = new System.Windows.Forms.RadioButton();
            this.rbGGA = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbOuterCompass = new System.Windows.Forms.RadioButton();
            this.rbInnerCompass = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.numDadcp = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numWaterMaxVel = new System.Windows.Forms.NumericUpDown();
            this.numBtmMaxVel = new System.Windows.Forms.NumericUpDown();
            this.numBtmErrVel = new System.Windows.Forms.NumericUpDown();
            this.numBtmCorr = new System.Windows.Forms.NumericUpDown();
            this.numSpeedErr = new System.Windows.Forms.NumericUpDown();
            this.numLowCor = new System.Windows.Forms.NumericUpDown();
            this.numVerVel = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbFixedPoint = new System.Windows.Forms.RadioButton();
            this.rbGo = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbSeaBed = new System.Windows.Forms.RadioButton();
            this.rbSurface = new System.Windows.Forms.RadioButton();
            this.cbDepthSelect = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gbDepthFiliter = new System.Windows.Forms.GroupBox();
            this.cbBtmFiliter = new System.Windows.Forms.CheckBox();
            this.cbFiliter = new System.Windows.Forms.CheckBox();
            this.cbWeightDepth = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numRangeMax = new System.Windows.Forms.NumericUpDown();
            this.cbBeam = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbDelBeam = new System.Windows.Forms.CheckBox();
            this.numRangeMin = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rbThreeBeam = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDadcp)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterMaxVel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmMaxVel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmErrVel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCorr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLowCor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerVel)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbDepthFiliter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeMin)).BeginInit();
            this.SuspendLayout();
            // 
            // rbBottom
            // 
            this.rbBottom.AutoSize = true;
            this.rbBottom.Location = new System.Drawing.Point(6, 17);
            this.rbBottom.Name = "rbBottom";
            this.rbBottom.Size = new System.Drawing.Size(59, 16);
            this.rbBottom.TabIndex = 0;
            this.rbBottom.TabStop = true;
            this.rbBottom.Text = global::FCollector.Properties.Resources.strRb_BottomTrack;
            this.rbBottom.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbNone);
            this.groupBox1.Controls.Add(this.rbVTG);
            this.groupBox1.Controls.Add(this.rbGGA);
            this.groupBox1.Controls.Add(this.rbBottom);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(149, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = global::FCollector.Properties.Resources.strGb_ReferenceSystem;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(83, 42);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(35, 16);
            this.rbNone.TabIndex = 3;
            this.rbNone.TabStop = true;
            this.rbNone.Text = global::FCollector.Properties.Resources.strRb_None;
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // rbVTG
            // 
            this.rbVTG.AutoSize = true;
            this.rbVTG.Location = new System.Drawing.Point(6, 42);
            this.rbVTG.Name = "rbVTG";
            this.rbVTG.Size = new System.Drawing.Size(41, 16);
            this.rbVTG.TabIndex = 2;
            this.rbVTG.TabStop = true;
            this.rbVTG.Text = "VTG";
            this.rbVTG.UseVisualStyleBackColor = true;
            // 
            // rbGGA
            // 
            this.rbGGA.AutoSize = true;
            this.rbGGA.Location = new System.Drawing.Point(83, 17);
            this.rbGGA.Name = "rbGGA";
            this.rbGGA.Size = new System.Drawing.Size(41, 16);
            this.rbGGA.TabIndex = 1;
            this.rbGGA.TabStop = true;
            this.rbGGA.Text = "GGA";
            this.rbGGA.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbOuterCompass);
            this.groupBox2.Controls.Add(this.rbInnerCompass);
            this.groupBox2.Location = new System.Drawing.Point(167, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(91, 64);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = global::FCollector.Properties.Resources.strGb_HeadingReference;
            // 
            // rbOuterCompass
            // 
            this.rbOuterCompass.AutoSize = true;
            this.rbOuterCompass.Location = new System.Drawing.Point(6, 42);
            this.rbOuterCompass.Name = "rbOuterCompass";
            this.rbOuterCompass.Size = new System.Drawing.Size(71, 16);
            this.rbOuterCompass.TabIndex = 2;
            this.rbOuterCompass.TabStop = true;
            this.rbOuterCompass.Text = global::FCollector.Properties.Resources.strRb_OuterCompass;
            this.rbOuterCompass.UseVisualStyleBackColor = true;
            // 
            // rbInnerCompass
            // 
            this.rbInnerCompass.AutoSize = true;
            this.rbInnerCompass.Location = new System.Drawing.Point(6, 17);
            this.rbInnerCompass.Name = "rbInnerCompass";
            this.rbInnerCompass.Size = new System.Drawing.Size(71, 16);
            this.rbInnerCompass.TabIndex = 0;
            this.rbInnerCompass.TabStop = true;
            this.rbInnerCompass.Text = global::FCollector.Properties.Resources.strRb_InnerCompass;
            this.rbInnerCompass.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numAngle);
            this.groupBox3.Controls.Add(this.numDadcp);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(267, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(190, 64);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = global::FCollector.Properties.Resources.strGb_Params;
            // 
            // numAngle
            // 
            this.numAngle.DecimalPlaces = 2;
            this.numAngle.Location = new System.Drawing.Point(119, 40);
            this.numAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numAngle.Name = "numAngle";
            this.numAngle.Size = new System.Drawing.Size(62, 21);
            this.numAngle.TabIndex = 29;
            // 
            // numDadcp
            // 
            this.numDadcp.DecimalPlaces = 2;
            this.numDadcp.Location = new System.Drawing.Point(119, 15);
            this.numDadcp.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numDadcp.Name = "numDadcp";
            this.numDadcp.Size = new System.Drawing.Size(62, 21);
            this.numDadcp.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = global::FCollector.Properties.Resources.strLbl_MagneticDeclination2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = global::FCollector.Properties.Resources.strLbl_TransducerDepth2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.numWaterMaxVel);
            this.groupBox4.Controls.Add(this.numBtmMaxVel);
            this.groupBox4.Controls.Add(this.numBtmErrVel);
            this.groupBox4.Controls.Add(this.numBtmCorr);
            this.groupBox4.Controls.Add(this.numSpeedErr);
            this.groupBox4.Controls.Add(this.numLowCor);
            this.groupBox4.Controls.Add(this.numVerVel);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.cbDepthSelect);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.gbDepthFiliter);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.numRangeMax);
            this.groupBox4.Controls.Add(this.cbBeam);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.cbDelBeam);
            this.groupBox4.Controls.Add(this.numRangeMin);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.rbThreeBeam);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(14, 79);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(443, 260);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = global::FCollector.Properties.Resources.strGb_Advanced;
            // 
            // numWaterMaxVel
            // 
            this.numWaterMaxVel.DecimalPlaces = 3;
            this.numWaterMaxVel.Location = new System.Drawing.Point(125, 105);
            this.numWaterMaxVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numWaterMaxVel.Name = "numWaterMaxVel";
            this.numWaterMaxVel.Size = new System.Drawing.Size(74, 21);
            this.numWaterMaxVel.TabIndex = 34;
            // 
            // numBtmMaxVel
            // 
            this.numBtmMaxVel.DecimalPlaces = 3;
            this.numBtmMaxVel.Location = new System.Drawing.Point(125, 82);
            this.numBtmMaxVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBtmMaxVel.Name = "numBtmMaxVel";
            this.numBtmMaxVel.Size = new System.Drawing.Size(74, 21);
            this.numBtmMaxVel.TabIndex = 33;
            // 
            // numBtmErrVel
            // 
            this.numBtmErrVel.DecimalPlaces = 4;
            this.numBtmErrVel.Location = new System.Drawing.Point(125, 59);
            this.numBtmErrVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBtmErrVel.Name = "numBtmErrVel";
            this.numBtmErrVel.Size = new System.Drawing.Size(74, 21);
            this.numBtmErrVel.TabIndex = 32;
            // 
            // numBtmCorr
            // 
            this.numBtmCorr.Location = new System.Drawing.Point(312, 81);
            this.numBtmCorr.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numBtmCorr.Name = "numBtmCorr";
            this.numBtmCorr.Size = new System.Drawing.Size(59, 21);
            this.numBtmCorr.TabIndex = 31;
            this.numBtmCorr.Visible = false;
            // 
            // numSpeedErr
            // 
            this.numSpeedErr.DecimalPlaces = 4;
            this.numSpeedErr.Location = new System.Drawing.Point(125, 36);
            this.numSpeedErr.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numSpeedErr.Name = "numSpeedErr";
            this.numSpeedErr.Size = new System.Drawing.Size(74, 21);
            this.numSpeedErr.TabIndex = 30;
            // 
            // numLowCor
            // 
            this.numLowCor.Location = new System.Drawing.Point(312, 11);
            this.numLowCor.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numLowCor.Name = "numLowCor";
            this.numLowCor.Size = new System.Drawing.Size(59, 21);
            this.numLowCor.TabIndex = 29;
            // 
            // numVerVel
            // 
            this.numVerVel.DecimalPlaces = 4;
            this.numVerVel.Location = new System.Drawing.Point(125, 13);
            this.numVerVel.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numVerVel.Name = "numVerVel";
            this.numVerVel.Size = new System.Drawing.Size(74, 21);
            this.numVerVel.TabIndex = 28;
            this.numVerVel.Value = new decimal(new int[] { 10000, 0, 0, 262144 });
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbFixedPoint);
            this.groupBox6.Controls.Add(this.rbGo);
            this.groupBox6.Location = new System.Drawing.Point(6, 194);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(113, 40);
            this.groupBox6.TabIndex = 27;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = global::FCollector.Properties.Resources.strGb_DataCollection;
            // 
            // rbFixedPoint
            // 
            this.rbFixedPoint.AutoSize = true;
            this.rbFixedPoint.Location = new System.Drawing.Point(61, 16);
            this.rbFixedPoint.Name = "rbFixedPoint";
            this.rbFixedPoint.Size = new System.Drawing.Size(47, 16);
            this.rbFixedPoint.TabIndex = 3;
            this.rbFixedPoint.TabStop = true;
            this.rbFixedPoint.Text = global::FCollector.Properties.Resources.strRb_FixedPoint;
            this.rbFixedPoint.UseVisualStyleBackColor = true;
            // 
            // rbGo
            // 
            this.rbGo.AutoSize = true;
            this.rbGo.Location = new System.Drawing.Point(8, 16);
            this.rbGo.Name = "rbGo";
            this.rbGo.Size = new System.Drawing.Size(47, 16);
            this.rbGo.TabIndex = 2;
            this.rbGo.TabStop = true;
            this.rbGo.Text = global::FCollector.Properties.Resources.strRb_Go;
            this.rbGo.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbSeaBed);
            this.groupBox5.Controls.Add(this.rbSurface);
            this.groupBox5.Location = new System.Drawing.Point(9, 136);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(110, 44);
            this.groupBox5.TabIndex = 26;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = global::FCollector.Properties.Resources.strGb_InstrumentMode;
            // 
            // rbSeaBed
            // 
            this.rbSeaBed.AutoSize = true;
            this.rbSeaBed.Location = new System.Drawing.Point(59, 20);
            this.rbSeaBed.Name = "rbSeaBed";
            this.rbSeaBed.Size = new System.Drawing.Size(47, 16);
            this.rbSeaBed.TabIndex = 1;
            this.rbSeaBed.TabStop = true;
            this.rbSeaBed.Text = global::FCollector.Properties.Resources.strRb_SeaBed;
            this.rbSeaBed.UseVisualStyleBackColor = true;
            // 
            // rbSurface
            // 
            this.rbSurface.AutoSize = true;
            this.rbSurface.Location = new System.Drawing.Point(6, 20);
            this.rbSurface.Name = "rbSurface";
            this.rbSurface.Size = new System.Drawing.Size(47, 16);
            this.rbSurface.TabIndex = 0;
            this.rbSurface.TabStop = true;
            this.rbSurface.Text = global::FCollector.Properties.Resources.strRb_Surface;
            this.rbSurface.UseVisualStyleBackColor = true;
            // 
            // cbDepthSelect
            // 
            this.cbDepthSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepthSelect.FormattingEnabled = true;
            this.cbDepthSelect.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cbDepthSelect.Location = new System.Drawing.Point(304, 56);
            this.cbDepthSelect.Name = "cbDepthSelect";
            this.cbDepthSelect.Size = new System.Drawing.Size(70, 20);
            this.cbDepthSelect.TabIndex = 24;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(119, 12);
            this.label11.TabIndex = 21;
            this.label11.Text = global::FCollector.Properties.Resources.strLbl_BtmErrorVel2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(230, 61);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 23;
            this.label12.Text = global::FCollector.Properties.Resources.strLbl_DepthSelect2;
            // 
            // gbDepthFiliter
            // 
            this.gbDepthFiliter.Controls.Add(this.cbBtmFiliter);
            this.gbDepthFiliter.Controls.Add(this.cbFiliter);
            this.gbDepthFiliter.Controls.Add(this.cbWeightDepth);
            this.gbDepthFiliter.Location = new System.Drawing.Point(232, 160);
            this.gbDepthFiliter.Name = "gbDepthFiliter";
            this.gbDepthFiliter.Size = new System.Drawing.Size(117, 82);
            this.gbDepthFiliter.TabIndex = 20;
            this.gbDepthFiliter.TabStop = false;
            this.gbDepthFiliter.Text = global::FCollector.Properties.Resources.strGb_DepthFilter;
            // 
            // cbBtmFiliter
            // 
            this.cbBtmFiliter.AutoSize = true;
            this.cbBtmFiliter.Location = new System.Drawing.Point(18, 60);
            this.cbBtmFiliter.Name = "cbBtmFiliter";
            this.cbBtmFiliter.Size = new System.Drawing.Size(84, 16);
            this.cbBtmFiliter.TabIndex = 2;
            this.cbBtmFiliter.Text = global::FCollector.Properties.Resources.strCb_BtmFilter;
            this.cbBtmFiliter.UseVisualStyleBackColor = true;
            // 
            // cbFiliter
            // 
            this.cbFiliter.AutoSize = true;
            this.cbFiliter.Location = new System.Drawing.Point(18, 40);
            this.cbFiliter.Name = "cbFiliter";
            this.cbFiliter.Size = new System.Drawing.Size(72, 16);
            this.cbFiliter.TabIndex = 1;
            this.cbFiliter.Text = global::FCollector.Properties.Resources.strCb_DepthFilter;
            this.cbFiliter.UseVisualStyleBackColor = true;
            // 
            // cbWeightDepth
            // 
            this.cbWeightDepth.AutoSize = true;
            this.cbWeightDepth.Location = new System.Drawing.Point(18, 20);
            this.cbWeightDepth.Name = "cbWeightDepth";
            this.cbWeightDepth.Size = new System.Drawing.Size(72, 16);
            this.cbWeightDepth.TabIndex = 0;
            this.cbWeightDepth.Text = global::FCollector.Properties.Resources.strCb_WeightDepth;
            this.cbWeightDepth.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(362, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = ",";
            this.label10.Visible = false;
            // 
            // numRangeMax
            // 
            this.numRangeMax.Location = new System.Drawing.Point(379, 132);
            this.numRangeMax.Name = "numRangeMax";
            this.numRangeMax.Size = new System.Drawing.Size(52, 21);
            this.numRangeMax.TabIndex = 19;
            this.numRangeMax.Visible = false;
            // 
            // cbBeam
            // 
            this.cbBeam.FormattingEnabled = true;
            this.cbBeam.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbBeam.Location = new System.Drawing.Point(317, 104);
            this.cbBeam.Name = "cbBeam";
            this.cbBeam.Size = new System.Drawing.Size(59, 20);
            this.cbBeam.TabIndex = 15;
            this.cbBeam.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(230, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = global::FCollector.Properties.Resources.strLbl_DepthRange2;
            this.label9.Visible = false;
            // 
            // cbDelBeam
            // 
            this.cbDelBeam.AutoSize = true;
            this.cbDelBeam.Location = new System.Drawing.Point(232, 108);
            this.cbDelBeam.Name = "cbDelBeam";
            this.cbDelBeam.Size = new System.Drawing.Size(72, 16);
            this.cbDelBeam.TabIndex = 14;
            this.cbDelBeam.Text = global::FCollector.Properties.Resources.strCb_DelBeam;
            this.cbDelBeam.UseVisualStyleBackColor = true;
            this.cbDelBeam.Visible = false;
            this.cbDelBeam.CheckedChanged += new System.EventHandler(this.cbDelBeam_CheckedChanged);
            // 
            // numRangeMin
            // 
            this.numRangeMin.Location = new System.Drawing.Point(305, 132);
            this.numRangeMin.Name = "numRangeMin";
            this.numRangeMin.Size = new System.Drawing.Size(52, 21);
            this.numRangeMin.TabIndex = 17;
            this.numRangeMin.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = global::FCollector.Properties.Resources.strLbl_MaxWaterVel2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = global::FCollector.Properties.Resources.strLbl_MaxBtmVel2;
            // 
            // rbThreeBeam
            // 
            this.rbThreeBeam.AutoSize = true;
            this.rbThreeBeam.Location = new System.Drawing.Point(232, 36);
            this.rbThreeBeam.Name = "rbThreeBeam";
            this.rbThreeBeam.Size = new System.Drawing.Size(83, 16);
            this.rbThreeBeam.TabIndex = 8;
            this.rbThreeBeam.TabStop = true;
            this.rbThreeBeam.Text = global::FCollector.Properties.Resources.strRb_ThreeBeam;
            this.rbThreeBeam.UseVisualStyleBackColor = true;
            this.rbThreeBeam.Click += new System.EventHandler(this.rbThreeBeam_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = global::FCollector.Properties.Resources.strLbl_WaterErrorVel2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(230, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = global::FCollector.Properties.Resources.strLbl_BtmCorrelation2;
            this.label5.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = global::FCollector.Properties.Resources.strLbl_LowCorrelation2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = global::FCollector.Properties.Resources.strLbl_MaxVerticalVel2;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btOK.Location = new System.Drawing.Point(305, 345);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = global::FCollector.Properties.Resources.strBtn_OK;
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btCancel.Location = new System.Drawing.Point(386, 345);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = global::FCollector.Properties.Resources.strBtn_Exit;
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // ParaSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(469, 372);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ParaSetForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::FCollector.Properties.Resources.strTitle_ParamSet;
            this.Load += new System.EventHandler(this.ParaSetForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDadcp)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWaterMaxVel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmMaxVel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmErrVel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBtmCorr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeedErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLowCor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVerVel)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbDepthFiliter.ResumeLayout(false);
            this.gbDepthFiliter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRangeMin)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Controls created in InitializeComponent; LoadParam and GetParam reach each setting
        /// through these fields by name.
        /// </summary>
        private System.Windows.Forms.RadioButton rbBottom;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbVTG;
        private System.Windows.Forms.RadioButton rbGGA;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbOuterCompass;
        private System.Windows.Forms.RadioButton rbInnerCompass;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbThreeBeam;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbDelBeam;
        private System.Windows.Forms.ComboBox cbBeam;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numRangeMin;
        private System.Windows.Forms.NumericUpDown numRangeMax;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox gbDepthFiliter;
        private System.Windows.Forms.CheckBox cbWeightDepth;
        private System.Windows.Forms.CheckBox cbFiliter;
        private System.Windows.Forms.CheckBox cbBtmFiliter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbDepthSelect;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbSeaBed;
        private System.Windows.Forms.RadioButton rbSurface;
        private System.Windows.Forms.RadioButton rbFixedPoint;
        private System.Windows.Forms.RadioButton rbGo;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.NumericUpDown numDadcp;
        private System.Windows.Forms.NumericUpDown numAngle;
        private System.Windows.Forms.NumericUpDown numLowCor;
        private System.Windows.Forms.NumericUpDown numVerVel;
        private System.Windows.Forms.NumericUpDown numSpeedErr;
        private System.Windows.Forms.NumericUpDown numBtmCorr;
        private System.Windows.Forms.NumericUpDown numBtmErrVel;
        private System.Windows.Forms.NumericUpDown numBtmMaxVel;
        private System.Windows.Forms.NumericUpDown numWaterMaxVel;
        private System.Windows.Forms.Button btCancel;

    }
}
