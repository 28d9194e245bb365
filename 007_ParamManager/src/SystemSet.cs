/*
 * Edits the settings of one survey line in a Windows Forms dialog and writes them into the line's
 * Back values and into shared task settings. On load, InitData fills the controls from the line's
 * Back values when flag is nonzero, or from its Cur values when flag is zero. Each ValueChanged or
 * TextChanged handler then colours its control red when it differs from the line's Cur value, and
 * black when it matches. btOK_Click copies the controls into the line and into the static
 * IFlowSys.IFowTask and CompassIsZero settings. ApplyAll copies the same control values into every
 * line held by fSurveyLineManager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;

namespace ParamManager
{
    public partial class SystemSet : Form
    {
        #region 自定义属性
        /// <summary>
        /// Supplies the lines updated by ApplyAll and is read only there, so it must be set before
        /// ApplyAll runs.
        /// </summary>
        FSurveyLineManager fSurveyLineManager;
        /// <summary>
        /// Line shown and edited by this form; InitData, btOK_Click and every change handler
        /// dereference it, so it has to be non-null before the form loads.
        /// </summary>
        FSurveyLine line;
        /// <summary>
        /// Picks the source InitData reads from: nonzero loads the Back values, zero loads the Cur
        /// values.
        /// </summary>
        int flag;
        #endregion 自定义属性
        public SystemSet()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void SystemSet_Load(object sender, EventArgs e)
        {
            // The unit name comes from the task's current length unit, so the label names the unit
            // numDepth is shown in once InitData has converted the stored depth.
            lblDADCPUnit.Text = "Adcp走速?(单位：" + UnitSystem.GetUnitName(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit) + "/秒)";
            InitData();
        }

        #region 参数Confirm
        /// <summary>
        /// 参数Confirm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btOK_Click(object sender, System.EventArgs e)
        {
            float Dadcp = 0;
            // Only the Back fields are written here; the Cur fields that the change handlers
            // compare against stay as they were, so any red marks remain after OK.
            line.BackGPSOffset.x_offset = float.Parse(numX.Value.ToString());
            line.BackGPSOffset.y_offset = float.Parse(numY.Value.ToString());
            line.BackOffsetZ = float.Parse(numZ.Value.ToString());
            line.BackEA = float.Parse(numEA.Value.ToString());

            //天线偏移距离，一直与中心进行设置
            FCollector.DataStruct.IFlowSys.IFowTask.EAAngle = line.BackEA;
            // Offset receives the result of Clone rather than the line's BackGPSOffset object
            // itself.
            FCollector.DataStruct.IFlowSys.IFowTask.Offset = (GPSPositionOffset)line.BackGPSOffset.Clone();
            line.BackPara.GPSoffset = (float)numOffset.Value;
            // Index 2 only raises the global CompassIsZero and leaves ExternalFlag as it was;
            // index 0 stores ExternalFlag 0 and index 1 stores 1.
            if (cboCompass.SelectedIndex == 2)
            {
                FCollector.DataStruct.IFlowSys.CompassIsZero = true;
            }
            else
            {
                FCollector.DataStruct.IFlowSys.CompassIsZero = false;
                line.BackPara.ExternalFlag = cboCompass.SelectedIndex == 0 ? 0 : 1;
            }

            line.BackPara.Reference = cboFlowReference.SelectedIndex;
            line.BackPara.DepthFlag = cbDepth.SelectedIndex;
            Dadcp = (float)numDepth.Value;
            // numDepth holds the depth in the current length unit; BackLengthUnit is applied with
            // that unit before the value is stored, while InitData applies ChangeLengthUnit when
            // filling the box.
            Dadcp = (float)iFlowUnit.BackLengthUnit(Dadcp, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
            line.BackPara.Dadcp = Dadcp;
            // The cast ties the item order of cboFlowReference to the ReferType values, the same
            // index order ReferenceHotKeyEvent uses.
            FCollector.DataStruct.IFlowSys.IFowTask.CurRefer = (ReferType)cboFlowReference.SelectedIndex;
            FCollector.DataStruct.IFlowSys.IFowTask.OffsetZ = line.BackOffsetZ;
        }
        #endregion

        #region 初始化参数
        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitData()
        {
            #region 定义局部变量
            float Dadcp = 0;
            #endregion

            // Read up front so the flag == 0 branch can convert this CurParaSet value without
            // reading it again; the other branch overwrites it.
            Dadcp = line.CurParaSet.Dadcp;
            // Setting control values here fires the ValueChanged and TextChanged handlers, so with
            // flag nonzero any Back value that differs from its Cur value is already red when the
            // dialog opens.
            if (flag != 0)
            {
                numX.Value = Convert.ToDecimal(line.BackGPSOffset.x_offset);
                numY.Value = Convert.ToDecimal(line.BackGPSOffset.y_offset);
                numEA.Value = Convert.ToDecimal(line.BackEA);
                numZ.Value = Convert.ToDecimal(line.BackOffsetZ);
                numOffset.Value = Convert.ToDecimal(line.BackPara.GPSoffset);

                // CompassIsZero takes priority over ExternalFlag: when it is set, index 2 is
                // chosen whatever ExternalFlag holds.
                if (FCollector.DataStruct.IFlowSys.CompassIsZero)
                    cboCompass.SelectedIndex = 2;
                else
                {
                    // Any nonzero ExternalFlag maps to index 1.
                    if (line.BackPara.ExternalFlag == 0)
                    {
                        cboCompass.SelectedIndex = 0;
                    }
                    else
                    {
                        cboCompass.SelectedIndex = 1;
                    }
                }

                cboFlowReference.SelectedIndex = line.BackPara.Reference;
                Dadcp = line.BackPara.Dadcp;
                Dadcp = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(Dadcp, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                numDepth.Value = Convert.ToDecimal(Dadcp);

                // cbDepth is not a DropDownList, so DepthFlag is shown by index and the user may
                // still type free text over it.
                cbDepth.SelectedIndex = line.BackPara.DepthFlag;
            }
            else
            {
                numX.Value = Convert.ToDecimal(line.CurGPSOffset.x_offset);
                numY.Value = Convert.ToDecimal(line.CurGPSOffset.y_offset);
                numEA.Value = Convert.ToDecimal(line.CurEA);
                numZ.Value = Convert.ToDecimal(line.CurOffsetZ);
                numOffset.Value = Convert.ToDecimal(line.CurParaSet.GPSoffset);

                if (FCollector.DataStruct.IFlowSys.CompassIsZero)
                    cboCompass.SelectedIndex = 2;
                else
                {
                    if (line.CurParaSet.ExternalFlag == 0)
                    {
                        cboCompass.SelectedIndex = 0;
                    }
                    else
                    {
                        cboCompass.SelectedIndex = 1;
                    }
                }

                cboFlowReference.SelectedIndex = line.CurParaSet.Reference;
                // Converts the CurParaSet depth read at the top of the method into the display
                // unit.
                Dadcp = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(Dadcp, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                numDepth.Value = Convert.ToDecimal(Dadcp);

                cbDepth.SelectedIndex = line.CurParaSet.DepthFlag;
            }
        }
        #endregion 初始化参数

        #region 编辑框处理
        #region 取消ADCP深标零处理
        /// <summary>
        /// When the user clears the box, Value is forced to 0 and the text is blanked again, so the
        /// control reads empty while holding 0; if Value was not already 0, the assignment also
        /// runs numDepth_ValueChanged and recolours the box.
        /// </summary>
        private void numDepth_Validated(object sender, System.EventArgs e)
        {
            Control EleControl;

            EleControl = numDepth;
            if ((string.IsNullOrEmpty(EleControl.Text) == true))
            {
                numDepth.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        #region 取消天线安装偏移零处理
        /// <summary>
        /// Same empty-text handling as numDepth_Validated, applied to numOffset.
        /// </summary>
        private void numOffset_Validated(object sender, System.EventArgs e)
        {
            Control EleControl;

            EleControl = numOffset;
            if ((string.IsNullOrEmpty(EleControl.Text) == true))
            {
                numOffset.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        #region 快捷键跳转实现
        /// <summary>
        /// Maps a hot key ID to a cboFlowReference index (GPS 0, BT 1, Static 2, WT 3) and ignores
        /// any other ID; a changed index raises cboFlowReference_TextChanged, which recolours the
        /// box.
        /// </summary>
        public void ReferenceHotKeyEvent(string HotKeyID)
        {
            if(HotKeyID == "HotKeyID_Reference_GPS")
            {
                cboFlowReference.SelectedIndex = 0;
                return;
            }
            if (HotKeyID == "HotKeyID_Reference_BT")
            {
                cboFlowReference.SelectedIndex = 1;
                return;
            }
            if (HotKeyID == "HotKeyID_Reference_Static")
            {
                cboFlowReference.SelectedIndex = 2;
                return;
            }
            if (HotKeyID == "HotKeyID_Reference_WT")
            {
                cboFlowReference.SelectedIndex = 3;
                return;
            }
        }
        #endregion

        #region 垂直方向安装偏移量零处理
        /// <summary>
        /// Same empty-text handling as numDepth_Validated, applied to numY.
        /// </summary>
        private void numY_Validated(object sender, System.EventArgs e)
        {
            Control EleControl;

            EleControl = numY;
            if ((string.IsNullOrEmpty(EleControl.Text) == true))
            {
                numY.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        #region 径向方向安装偏移量零处理
        /// <summary>
        /// Same empty-text handling as numDepth_Validated, applied to numX.
        /// </summary>
        private void numX_Validated(object sender, System.EventArgs e)
        {
            Control EleControl;

            EleControl = numX;
            if ((string.IsNullOrEmpty(EleControl.Text) == true))
            {
                numX.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        #region 罗径线安装角度零处理
        /// <summary>
        /// Same empty-text handling as numDepth_Validated, applied to numEA.
        /// </summary>
        private void numEA_Validated(object sender, System.EventArgs e)
        {
            Control EleControl;
            EleControl = numEA;
            if (string.IsNullOrEmpty(EleControl.Text) == true)
            {
                numEA.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        #region 应用所有
        /// <summary>
        /// Writes the dialog's current control values into the Back values of every line. Unlike
        /// btOK_Click, it does not touch IFlowSys.IFowTask. CompassIsZero is set inside the loop,
        /// so an empty Lines array leaves it unchanged.
        /// </summary>
        public void ApplyAll()
        {
            FSurveyLine[] SurveyLines;
            int i;

            float Dadcp = 0;
            FSurveyLine CurLines;

            SurveyLines = fSurveyLineManager.Lines;
            for (i = 0; i < SurveyLines.Length; i++)
            {
                CurLines = SurveyLines[i];
                // The conversion is redone for each line with the same inputs, so all lines get
                // the same stored depth.
                Dadcp = (float)numDepth.Value;
                Dadcp = (float)iFlowUnit.BackLengthUnit(Dadcp, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                CurLines.BackPara.Dadcp = Dadcp;
                CurLines.BackPara.Reference = cboFlowReference.SelectedIndex;
                CurLines.BackPara.GPSoffset = (float)numOffset.Value;
                // Same compass rule as btOK_Click: index 2 sets only the global flag, and indices
                // 0 and 1 set ExternalFlag on each line.
                if (cboCompass.SelectedIndex == 2)
                {
                    FCollector.DataStruct.IFlowSys.CompassIsZero = true;
                }
                else
                {
                    FCollector.DataStruct.IFlowSys.CompassIsZero = false;
                    CurLines.BackPara.ExternalFlag = cboCompass.SelectedIndex == 0 ? 0 : 1;
                }
                CurLines.BackPara.DepthFlag = cbDepth.SelectedIndex;

                CurLines.BackGPSOffset.x_offset = float.Parse(numX.Value.ToString());
                CurLines.BackGPSOffset.y_offset = float.Parse(numY.Value.ToString());
                CurLines.BackOffsetZ = float.Parse(numZ.Value.ToString());
                CurLines.BackEA = float.Parse(numEA.Value.ToString());
            }
        }
        #endregion

        /// <summary>
        /// ADCP深标改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numDepth_ValueChanged(object sender, EventArgs e)
        {
            float Dadcp = 0;

            // The shown value is converted back with BackLengthUnit before the comparison, so it
            // is checked against CurParaSet.Dadcp in the stored form; the test is exact float
            // equality, so a result that differs only by rounding still shows red.
            Dadcp = (float)numDepth.Value;
            Dadcp = (float)iFlowUnit.BackLengthUnit(Dadcp, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
            if (line.CurParaSet.Dadcp == Dadcp)
            {
                numDepth.ForeColor = (Color.Black);
            }
            else
            {
                numDepth.ForeColor = (Color.Red);
            }
        }

        /// <summary>
        /// 参考系统改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFlowReference_TextChanged(object sender, EventArgs e)
        {
            // Compares indices rather than text, so any SelectedIndex other than the stored
            // Reference marks the box red.
            if (line.CurParaSet.Reference == cboFlowReference.SelectedIndex)
            {
                cboFlowReference.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                cboFlowReference.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// 安装偏移量改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numOffset_ValueChanged(object sender, EventArgs e)
        {
            // numOffset is compared as entered, with no unit conversion, unlike numDepth.
            if ((line.CurParaSet.GPSoffset == (float)numOffset.Value) == true)
            {
                numOffset.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                numOffset.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// y偏移量改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numY_ValueChanged(object sender, EventArgs e)
        {
            // Compares with the Cur offset rather than the Back one written by btOK_Click, so red
            // means a change against the line's current setting; numX, numEA and numZ follow the
            // same pattern.
            if ((line.CurGPSOffset.y_offset == float.Parse(numY.Value.ToString())))
            {
                numY.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                numY.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// x偏移量改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numX_ValueChanged(object sender, EventArgs e)
        {
            if ((line.CurGPSOffset.x_offset == float.Parse(numX.Value.ToString())))
            {
                numX.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                numX.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// 罗针线偏角改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numEA_ValueChanged(object sender, EventArgs e)
        {
            if ((line.CurEA == float.Parse(numEA.Value.ToString())))
            {
                numEA.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                numEA.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// 深标基准面类型改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDepth_TextChanged(object sender, EventArgs e)
        {
            // Text typed into cbDepth that matches no item leaves SelectedIndex at -1, which shows
            // red against any stored DepthFlag other than -1.
            if (line.CurParaSet.DepthFlag == cbDepth.SelectedIndex)
            {
                cbDepth.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                cbDepth.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// 指北针类型改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboCompass_TextChanged(object sender, EventArgs e)
        {
            // ExternalFlag is compared directly with the index, so selecting index 2 shows red
            // whenever ExternalFlag is 0 or 1.
            if (line.CurParaSet.ExternalFlag == cboCompass.SelectedIndex)
            {
                cboCompass.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                cboCompass.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// z偏移量改动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ_ValueChanged(object sender, EventArgs e)
        {
            // Compares numZ with CurOffsetZ, the value InitData uses when flag is zero.
            if ((line.CurOffsetZ == float.Parse(numZ.Value.ToString())))
            {
                numZ.ForeColor = (System.Drawing.Color.Black);
            }
            else
            {
                numZ.ForeColor = (System.Drawing.Color.Red);
            }
        }

        /// <summary>
        /// 垂直方向安装偏移量零处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numZ_Validated(object sender, EventArgs e)
        {
            // Same empty-text handling as numDepth_Validated, applied to numZ.
            Control EleControl;

            EleControl = numZ;
            if ((string.IsNullOrEmpty(EleControl.Text) == true))
            {
                numZ.Value = new decimal(0);
                EleControl.Text = "";
            }
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components only; the child controls are released
            // by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamManager.SystemSet));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboFlowReference = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboCompass = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbDepth = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numZ = new System.Windows.Forms.NumericUpDown();
            this.numEA = new System.Windows.Forms.NumericUpDown();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.numOffset = new System.Windows.Forms.NumericUpDown();
            this.numDepth = new System.Windows.Forms.NumericUpDown();
            this.lblDADCPUnit = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDepth)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cboFlowReference
            // 
            this.cboFlowReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboFlowReference, "cboFlowReference");
            this.cboFlowReference.FormattingEnabled = true;
            this.cboFlowReference.Items.AddRange(new object[] {
            resources.GetString("cboFlowReference.Items"),
            resources.GetString("cboFlowReference.Items1"),
            resources.GetString("cboFlowReference.Items2"),
            resources.GetString("cboFlowReference.Items3")});
            this.cboFlowReference.Name = "cboFlowReference";
            this.cboFlowReference.TextChanged += new System.EventHandler(this.cboFlowReference_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.numZ);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cboCompass);
            this.groupBox1.Controls.Add(this.lblDADCPUnit);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cbDepth);
            this.groupBox1.Controls.Add(this.numEA);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numX);
            this.groupBox1.Controls.Add(this.numY);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numOffset);
            this.groupBox1.Controls.Add(this.numDepth);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cboFlowReference);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cboCompass
            // 
            this.cboCompass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCompass, "cboCompass");
            this.cboCompass.FormattingEnabled = true;
            this.cboCompass.Items.AddRange(new object[] {
            resources.GetString("cboCompass.Items"),
            resources.GetString("cboCompass.Items1"),
            resources.GetString("cboCompass.Items2")});
            this.cboCompass.Name = "cboCompass";
            this.cboCompass.TextChanged += new System.EventHandler(this.cboCompass_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbDepth
            // 
            this.cbDepth.FormattingEnabled = true;
            this.cbDepth.Items.AddRange(new object[] {
            resources.GetString("cbDepth.Items"),
            resources.GetString("cbDepth.Items1"),
            resources.GetString("cbDepth.Items2")});
            resources.ApplyResources(this.cbDepth, "cbDepth");
            this.cbDepth.Name = "cbDepth";
            this.cbDepth.Tag = "";
            this.cbDepth.TextChanged += new System.EventHandler(this.cbDepth_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numZ
            // 
            this.numZ.DecimalPlaces = 2;
            resources.ApplyResources(this.numZ, "numZ");
            this.numZ.Name = "numZ";
            this.numZ.ValueChanged += new System.EventHandler(this.numZ_ValueChanged);
            this.numZ.Validated += new System.EventHandler(this.numZ_Validated);
            // 
            // numEA
            // 
            resources.ApplyResources(this.numEA, "numEA");
            this.numEA.DecimalPlaces = 2;
            this.numEA.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numEA.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numEA.Name = "numEA";
            this.numEA.ValueChanged += new System.EventHandler(this.numEA_ValueChanged);
            this.numEA.Validated += new System.EventHandler(this.numEA_Validated);
            // 
            // numY
            // 
            this.numY.DecimalPlaces = 2;
            resources.ApplyResources(this.numY, "numY");
            this.numY.Name = "numY";
            this.numY.ValueChanged += new System.EventHandler(this.numY_ValueChanged);
            this.numY.Validated += new System.EventHandler(this.numY_Validated);
            // 
            // numX
            // 
            this.numX.DecimalPlaces = 2;
            resources.ApplyResources(this.numX, "numX");
            this.numX.Name = "numX";
            this.numX.ValueChanged += new System.EventHandler(this.numX_ValueChanged);
            this.numX.Validated += new System.EventHandler(this.numX_Validated);
            // 
            // numOffset
            // 
            this.numOffset.DecimalPlaces = 2;
            this.numOffset.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numOffset.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            resources.ApplyResources(this.numOffset, "numOffset");
            this.numOffset.Name = "numOffset";
            this.numOffset.ValueChanged += new System.EventHandler(this.numOffset_ValueChanged);
            this.numOffset.Validated += new System.EventHandler(this.numOffset_Validated);
            // 
            // numDepth
            // 
            this.numDepth.DecimalPlaces = 3;
            resources.ApplyResources(this.numDepth, "numDepth");
            this.numDepth.Name = "numDepth";
            this.numDepth.ValueChanged += new System.EventHandler(this.numDepth_ValueChanged);
            this.numDepth.Validated += new System.EventHandler(this.numDepth_Validated);
            // 
            // lblDADCPUnit
            // 
            resources.ApplyResources(this.lblDADCPUnit, "lblDADCPUnit");
            this.lblDADCPUnit.Name = "lblDADCPUnit";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // SystemSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SystemSet";
            this.Load += new System.EventHandler(this.SystemSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDepth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Four items loaded from resources; code relies on their order as indices 0 to 3 for the
        /// ReferType cast and the hot keys.
        /// </summary>
        private System.Windows.Forms.ComboBox cboFlowReference;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btOK;
        /// <summary>
        /// Three decimal places; the value is in the current length unit, not the stored one.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numDepth;
        /// <summary>
        /// Range -180 to 180 with two decimal places, the same limits as numEA.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numOffset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numEA;
        /// <summary>
        /// Three items, editable as free text because no DropDownList style is set; its index is
        /// stored as DepthFlag.
        /// </summary>
        private System.Windows.Forms.ComboBox cbDepth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblDADCPUnit;
        /// <summary>
        /// Three items: index 2 drives CompassIsZero, and indices 0 and 1 become ExternalFlag 0 and
        /// 1.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCompass;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numZ;
    }
}
