/*
 * Provides a Windows Forms dialog for viewing and editing survey parameters. The state passed to
 * the constructor decides where values are loaded from (the serial-port section or the project
 * file), which controls can be edited and whether OK/Cancel are shown. On OK, GetParam collects
 * the inputs, and the values are written back to that section only in states 0 and 1. SaveParamV2
 * writes system details and the queued command list to an INI file. Private helpers convert
 * between a seconds value and the "minutes:seconds.hundredths" text used for ping timing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using iHCollector.DataStruct;

namespace solviRio.SystemSet
{
    /// <summary>
    /// 测验参数设置
    /// </summary>
    public partial class UserParamForm : Form
    {
        /// <summary>
        /// Survey line passed to the state constructor; only stored here.
        /// </summary>
        private iHCollector.Controls.HSurveyLine line;
        private iHCollector.DataStruct.iHFlowCommand iflowSendCMD;
        private decimal TE;
        private string LevelType = "";
        private bool IsUDiskOrigin;
        /// <summary>
        /// Set to false by the default constructor, which every constructor runs first.
        /// </summary>
        private bool IsUDiskResult;
        /// <summary>
        /// Mode value from 0 to 3, chosen at construction; InitControl uses it to set up the form
        /// and btOK_Click checks it again to decide whether to write values back.
        /// </summary>
        public int m_State;
        private IContainer components = null;
        private ComboBox cboImpulseNumToWater;
        private Label label7;
        private NumericUpDown numTimeBetPings;
        private NumericUpDown nudCellCount;
        private ComboBox cboCellSize;
        private ComboBox cboBlindRange;
        private ComboBox cboFuzzySpeed;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        public Button btOK;
        private Label label9;
        private NumericUpDown numTimeoPing;
        private Label label10;
        private ComboBox cboImpulseNumToEarth;
        private ComboBox cbVerticalPing;
        private Label label11;
        private GroupBox gbParam;
        private Button btCancel;
        private Button btAdvanced;
        private CheckBox cbStartTime;
        private DateTimePicker dateTime_Start;
        private NumericUpDown numWC;
        private Label label15;
        private NumericUpDown numWA;
        private Label label16;
        private Label lblSleepTime;
        private NumericUpDown numTN;
        private RadioButton rbOpen;
        private RadioButton rbClose;
        private GroupBox gbAdvanced;
        private NumericUpDown numPingNumMax;
        private Label label2;
        private NumericUpDown numAngle;
        private Label label12;
        private ComboBox cbAverageInterval;
        private Label label13;
        private ComboBox cbDataFormat;
        private Label label21;
        private GroupBox gbEnvironment;
        private NumericUpDown numSound;
        private NumericUpDown numTemperature;
        private GroupBox gbEnable;
        private NumericUpDown numPitch;
        private NumericUpDown numRoll;
        private RadioButton abRight;
        private RadioButton rbLeft;
        private Label lbPosition;
        private NumericUpDown numADCPDepth;
        private Label lbADCPDepth;
        private ComboBox cbVelType;
        private Label label17;
        private CheckBox cbIsFlowCaculate;
        private CheckBox cbFlowZero;
        private CheckBox chkSound;
        private CheckBox chkSalinity;
        private CheckBox chkTemperature;
        private CheckBox chkRoll;
        private CheckBox chkPitch;
        private NumericUpDown numSal;
        private ComboBox cbLevel;
        private Label label18;
        private Label label19;
        private CheckBox cbSaveParam;
        private ComboBox cmbDataType;
        private CheckBox chkSaveData;
        private Label label8;
        private NumericUpDown nudMsMzNum;
        private NumericUpDown numTransducerDepth;
        private CheckBox chkTransducerDepthFromSensor;
        private Label lblBlindRangeUnit;
        private Label lblCellSizeUnit;
        private Label lblFuzzySpeedUnit;
        private Label lblSoundUnit;
        private Label lblADCPDepthUnit;
        private Label lblTransducerDepthUnit;

        public UserParamForm()
        {
            this.InitializeComponent();
            this.IsUDiskResult = false;
        }
        /// <summary>
        /// Chains to the default constructor so the controls exist before InitControl sets their
        /// text and state.
        /// </summary>
        public UserParamForm(iHCollector.Controls.HSurveyLine line, int state) : this()
        {
            this.line = line;
            m_State = state;
            InitControl(state);
        }

        /// <summary>初始化控制变量</summary>
        /// <param name="state">状态值</param>
        private void InitControl(int state)
        {
            // Each unit label shows the current unit system's length or velocity unit wrapped in
            // Program.SymbolLeft and SymbolRight; blind range, cell size and the two depth labels
            // use length, fuzzy speed and sound use velocity.
            this.lblBlindRangeUnit.Text = Program.SymbolLeft + UnitConvert.GetLengthUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.lblCellSizeUnit.Text = Program.SymbolLeft + UnitConvert.GetLengthUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.lblFuzzySpeedUnit.Text = Program.SymbolLeft + UnitConvert.GetVelocityUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.lblSoundUnit.Text = Program.SymbolLeft + UnitConvert.GetVelocityUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.lblADCPDepthUnit.Text = Program.SymbolLeft + UnitConvert.GetLengthUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.lblTransducerDepthUnit.Text = Program.SymbolLeft + UnitConvert.GetLengthUnit(iHFlowSys.CurUnit).ToString() + Program.SymbolRight;
            this.InitPataByUnitType();

            // A state outside 0–3 matches no case, so no values are loaded, but the steps after
            // the switch still run.
            switch (state)
            {
                // State 0 hides OK and Cancel, leaving the window's control box as the only way
                // out, and reads values from the serial-port section.
                case 0:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.ControlBox = true;
                    this.GetValue(Program.SERIALCOMNAME);
                    break;
                // State 1 is read-only: top-level controls are disabled, and inside each group box
                // every child except a RichTextBox is disabled.
                case 1:
                    foreach (Control control in this.Controls)
                    {
                        // Compares the exact runtime type name, so a class derived from GroupBox
                        // is disabled as a whole like any other control.
                        if (control.GetType().ToString() == "System.Windows.Forms.GroupBox")
                        {
                            foreach (Control child in control.Controls)
                            {
                                if (child.GetType().ToString() != "System.Windows.Forms.RichTextBox")
                                    child.Enabled = false;
                            }
                            // Skips disabling the group box itself; a disabled parent would
                            // disable all its children too, including the RichTextBox meant to
                            // stay usable.
                            continue;
                        }
                        control.Enabled = false;
                    }
                    this.GetValueByProjectFile();
                    break;
                case 2:
                    this.btOK.Visible = false;
                    this.btCancel.Visible = false;
                    this.GetValueByProjectFile();
                    this.ControlEnable();
                    break;
                case 3:
                    this.btOK.Visible = true;
                    this.btCancel.Visible = true;
                    this.GetValueByProjectFile();
                    this.ControlEnable();
                    break;
            }

            // The CheckedChanged handlers are called directly after loading so that each dependent
            // input matches the checkbox state just loaded, because setting values in code may not
            // have raised those events.
            this.ParametersInitial();
            this.chkSound_CheckedChanged(this, new EventArgs());
            this.chkSalinity_CheckedChanged(this, new EventArgs());
            this.chkTemperature_CheckedChanged(this, new EventArgs());
            this.chkPitch_CheckedChanged(this, new EventArgs());
            this.chkRoll_CheckedChanged(this, new EventArgs());
            this.chkTransducerDepthFromSensor_CheckedChanged(this, new EventArgs());
            // Starts with the advanced group collapsed to 15 pixels and the toggle button showing
            // the down-arrow image.
            this.gbAdvanced.Height = 15;
            this.btAdvanced.BackgroundImage = Properties.Resources.bt_Down;
            this.Update();
        }

        /// <summary>当用户点击确定按钮时，对参数进行检查并存储</summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件变量</param>
        public void btOK_Click(object sender, EventArgs e)
        {
            this.GetParam();
            string section = Program.SERIALCOMNAME;
            // States 2 and 3 load from the project file, so they skip writing to the serial-port
            // section; states 0 and 1 write there.
            if (this.m_State != 2 && this.m_State != 3)
                this.WriteValue(section);
            // Setting DialogResult lets the caller of ShowDialog see OK after Close.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>保存测验参数方法</summary>
        /// <param name="filePath">参数文件路径</param>
        public virtual bool SaveParamV2(string filePath)
        {
            try
            {
                // Any exception from creating or writing the INI file is caught below, and the
                // method then returns false.
                HCollector.FunctionClass.INIClass iniClass = new HCollector.FunctionClass.INIClass(filePath);
                string loginTime = "";
                string section = "System";
                iniClass.IniWriteValue(section, "EchoType", "3");
                DateTime now = DateTime.Now;
                // The "0" format adds no zero padding, so each date and time part keeps its
                // natural width, and the only separator is the space between the date and time
                // parts.
                loginTime = string.Concat(new string[7]
                {
                    now.Year.ToString("0"),
                    now.Month.ToString("0"),
                    now.Day.ToString("0"),
                    " ",
                    now.Hour.ToString("0"),
                    now.Minute.ToString("0"),
                    now.Second.ToString("0")
                });
                iniClass.IniWriteValue(section, "LoginTime", loginTime);
                iniClass.IniWriteValue(section, "ConfigName", Path.GetFileName(filePath));
                iniClass.IniWriteValue(section, "DSPSoftVersion", FCollector.DataStruct.IFlowSys.DSPSoftVersion);
                iniClass.IniWriteValue(section, "SN", FCollector.DataStruct.IFlowSys.SerialNum);
                iniClass.IniWriteValue(section, "SoftwareVersion", FCollector.DataStruct.IFlowSys.SoftwareVersion);

                section = "Param";
                string sendCmdText = "";
                // Takes a snapshot of the queued commands in IFlowSys.SendCMD.
                string[] queuedCommands = FCollector.DataStruct.IFlowSys.SendCMD.ToArray();
                for (int i = 0; i < queuedCommands.Length; i++)
                {
                    string command = queuedCommands[i];
                    // Every command, the last included, is followed by CRLF; an empty queue writes
                    // an empty value.
                    sendCmdText = sendCmdText + command + "\r\n";
                }
                iniClass.IniWriteValue(section, "SendCmdParam", sendCmdText);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>将数据转化为TP数据</summary>
        /// <param name="data">需要转化的数据</param>
        /// <returns>返回TP值</returns>
        private string GetTPData(decimal data)
        {
            // The cast truncates, giving whole seconds; e.g. data 1.5 gives 1, so minute 0 and
            // second 1.
            int totalSeconds = (int)data;
            double timePerPing = Convert.ToDouble(this.numTimeoPing.Value);
            int minute = totalSeconds / 60;
            int second = totalSeconds % 60;
            // The fraction comes from the numTimeoPing control's value, not from data: with
            // numTimeoPing 1.5 and totalSeconds 1, hundredth is 50 and the result is "-00:01.50".
            int hundredth = (int)((timePerPing - totalSeconds) * 100.0);
            return this.SetTP(minute, second, hundredth);
        }

        /// <summary>秒分秒转TP</summary>
        private string SetTP(int munite, int second, int hundredth)
        {
            // The result always starts with "-". A field outside its range is written as a single
            // "0" instead of two digits; e.g. minute 31 gives "-0:…".
            string sign = "-";
            string minutesText = "0";
            string secondsText = "0";
            string hundredthsText = "0";
            if (munite >= 0 && munite <= 30)
                minutesText = munite.ToString().PadLeft(2, '0');
            if (second >= 0 && second <= 59)
                secondsText = second.ToString().PadLeft(2, '0');
            if (hundredth >= 0 && hundredth <= 99)
                hundredthsText = hundredth.ToString().PadLeft(2, '0');
            return sign + minutesText + ":" + secondsText + "." + hundredthsText;
        }

        /// <summary>TP转秒分秒</summary>
        /// <param name="strTP">TP的秒分秒值</param>
        /// <returns>返回秒的值</returns>
        private decimal getTP(string strTP)
        {
            // Null or empty text yields the default 0.05 seconds.
            if (string.IsNullOrEmpty(strTP))
                return 0.05M;
            // Fields 1 and 2 are read as minutes and seconds, so the text needs a leading token
            // before the minutes, separated by a space or colon; e.g. "TP 00:01.50" splits into
            // "TP", "00", "01.50" and gives 0 × 60 + 1.50 = 1.50.
            string[] tpFields = strTP.Split(new char[2] { ':', ' ' });
            return Convert.ToInt32(tpFields[1]) * 60 + Convert.ToDecimal(tpFields[2]);
        }
    }
}
