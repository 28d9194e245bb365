/*
 * Turns the values typed into this form's boxes into prefixed command strings and stores them on
 * iflowSendCMD; Leave and TextChanged handlers start each conversion as the user edits. SetTE and
 * SetTP build fixed two-digit time fields, and any field outside its range becomes "00". GetTE and
 * GetTP read such strings back into seconds, and any parse failure gives 0. GetValue loads saved
 * command strings from one section of lastConfig.cfg into iflowSendCMD and sets distance, so the
 * form can start from the last stored settings.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// 流量设置界面
    /// </summary>
    public partial class ParameterSet : Form
    {
        #region 私有方法


        /// <summary>
        /// 设定记录时间数组
        /// </summary>
        /// <param name="hour"></param>
        /// <param name="munite"></param>
        /// <param name="second"></param>
        /// <param name="hundredth"></param>
        /// <returns></returns>

        string SetTE(int hour, int munite, int second, int hundredth)
        {
            // Each field is checked on its own, so an out-of-range value becomes "00" without
            // affecting the others; for example SetTE(25, 5, 7, 3) yields "TE00:05:07:03".
            string hourText;
            string minuteText;
            string secondText;
            string hundredthText;
            if ((hour < 0) || (hour > 23))
            {
                hourText = "00";
            }
            else
            {
                hourText = hour.ToString().PadLeft(2, '0');
            }
            if ((munite < 0) || (munite > 59))
            {
                minuteText = "00";
            }
            else
            {
                minuteText = munite.ToString().PadLeft(2, '0');
            }
            if ((second < 0) || (second > 59))
            {
                secondText = "00";
            }
            else
            {
                secondText = second.ToString().PadLeft(2, '0');
            }
            if ((hundredth < 0) || (hundredth > 99))
            {
                hundredthText = "00";
            }
            else
            {
                hundredthText = hundredth.ToString().PadLeft(2, '0');
            }
            // The four fields are joined with colons after the TE prefix; for example SetTE(1, 2,
            // 3, 45) gives "TE01:02:03:45".
            return "TE" + hourText + ":" + minuteText + ":" + secondText + ":" + hundredthText;
        }


        /// <summary>
        /// 得到断点发送时间间隔，单位S
        /// </summary>
        /// <param name="TP"></param>
        /// <returns></returns>
        float GetTP(string TP)
        {
            // After the TP prefix is stripped, the string must split into exactly two parts,
            // minutes and then seconds, and the seconds may be fractional. Any other part count
            // leaves i and result at zero, so 0 is returned. For example "TP02:30.5" gives 2*60 +
            // 30.5 = 150.5.
            int i = 0;
            float result = 0.0f;

            try
            {
                TP = TP.Replace("TP", "");

                string[] A = TP.Split(':');
                if (A.Count() == 2)
                {
                    result = Convert.ToSingle(A[1]);
                    // TrimStart turns "00" into an empty string, and Convert.ToInt16 would throw
                    // on that, so the empty case is set to 0 directly.
                    if (A[0].TrimStart('0') == "")
                        i = 0;
                    else
                        i = Convert.ToInt16(A[0].TrimStart('0'));
                }
                result = i * 60 + result;
            }
            catch
            {
                // A failure at any step, such as non-numeric text or a null TP, is caught and
                // returns 0 rather than propagating.
                result = 0f;
            }

            return result;
        }

        /// <summary>
        /// 得到记录时间间隔，单位S
        /// </summary>
        /// <param name="TE"></param>
        /// <returns></returns>
        float GetTE(string TE)
        {
            // Reads "TEhh:mm:ss" with exactly three parts into total seconds as hours*3600 +
            // minutes*60 + seconds, where the seconds may be fractional; for example
            // "TE01:02:03.5" gives 3600 + 120 + 3.5 = 3723.5. Any other part count, or a parse
            // exception, gives 0.
            int i = 0;
            int j = 0;
            float result = 0.0f;
            try
            {
                TE = TE.Replace("TE", "");
                string[] A = TE.Split(':');
                if (A.Count() == 3)
                {
                    if (A[0].TrimStart('0') == "")
                        i = 0;
                    else
                        i = Convert.ToInt16(A[0].TrimStart('0'));

                    j = Convert.ToInt16(A[1]);
                    result = Convert.ToSingle(A[2]);

                }
                result = i * 3600 + j * 60 + result;
            }
            catch
            {
                result = 0f;
            }

            return result;
        }

        /// <summary>
        /// 设置断点发送时间间隔
        /// </summary>
        /// <param name="munite"></param>
        /// <param name="second"></param>
        /// <param name="hundredth"></param>
        /// <returns></returns>
        string SetTP(int munite, int second, int hundredth)
        {
            // Minutes are limited to 0–30, and a value outside that range becomes "00". The
            // secondText set in both branches is always replaced by the seconds check that
            // follows. For example SetTP(2, 30, 50) gives "TP02:30:50".
            string minuteText;
            string secondText;
            string hundredthText;

            if ((munite < 0) || (munite > 30))//最大单位从原来的59改为30，2010年12月22日
            {
                minuteText = "00";
                secondText = "00";
            }
            else
            {
                minuteText = munite.ToString().PadLeft(2, '0');
                secondText = "00";
            }
            if ((second < 0) || (second > 59))
            {
                secondText = "00";
            }
            else
            {
                secondText = second.ToString().PadLeft(2, '0');
            }
            if ((hundredth < 0) || (hundredth > 99))
            {
                hundredthText = "00";
            }
            else
            {
                hundredthText = hundredth.ToString().PadLeft(2, '0');
            }
            return "TP" + minuteText + ":" + secondText + ":" + hundredthText;
        }

        private void nudCellCount_Leave(object sender, EventArgs e)
        {
            // The cell-count box text is appended to the JJ prefix exactly as displayed, with no
            // padding or range check.
            iflowSendCMD.Discar = "JJ" + nudCellCount.Text;
        }

        private void numTimeBetPings_Leave(object sender, EventArgs e)
        {
            // The ping-interval box is limited to 10 only when both combo texts parse and the
            // impulse count is 0. In every other case, including unparseable text, the limit is
            // 65565.
            if (int.TryParse(cboImpulseNumToWater.Text, out int pingNumPerShip) && float.TryParse(cboTimeOfDataArray.Text, out float pingInterval))
            {
                if (pingNumPerShip == 0)
                {
                    numTimeBetPings.Maximum = 10;
                }
                else
                {
                    numTimeBetPings.Maximum = 65565;
                }
            }
            else
            {
                numTimeBetPings.Maximum = 65565;
            }

            NumericUpDown numericUpDown = numTimeBetPings;
            if (numericUpDown.Text == "")
            {
                numTimeBetPings.Value = 0;
                numericUpDown.Text = "0";
            }
            // The whole seconds become minutes and seconds, and the fractional part becomes
            // hundredths. For example 125.5 gives 2 min, 5 s and 50 hundredths, which is
            // "TP02:05:50". Minutes above 30 are sent as "00" by SetTP.
            int totalSecond = (int)numTimeBetPings.Value;
            int minute = totalSecond / 60;
            int second = totalSecond % 60;
            int hundredth = (int)((Convert.ToDouble(numTimeBetPings.Text) - totalSecond) * 100d);
            iflowSendCMD.SystemConfig = SetTP(minute, second, hundredth);
        }

        private void nudTransducerDepthSet_Leave(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = nudTransducerDepthSet;
            if (numericUpDown.Text == "")
            {
                nudTransducerDepthSet.Value = 0;
                numericUpDown.Text = "0";
            }

            // The displayed depth is scaled by the current unit's LenTimes before it is formatted.
            // It is then written twice: times 100 and padded to five characters for Depth, and
            // times 10 for the ADCP track depth. For example 1.5 with a factor of 1 gives
            // "ED00150" and "ED00015".
            float Value = (float)numericUpDown.Value;
            Value = Value * (float)IFlowSys.IFowTask.CurUnit.LenTimes;

            iflowSendCMD.Depth = "ED" + ((Value) * 100).ToString().PadLeft(5, '0');
            // ADCP-2 跟踪模式深度
            double tmppi = Value * 10;
            iflowSendCMD.ADCPTrackDepth = "ED" + (tmppi).ToString().PadLeft(5, '0');
        }
        private void nudSalinitySet_Leave(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = nudSalinitySet;
            if (numericUpDown.Text == "")
            {
                nudSalinitySet.Value = 0;
                numericUpDown.Text = "0";
            }
            // Salinity goes after ES in the decimal's own string form, with no padding.
            iflowSendCMD.Salinity = "ES" + numericUpDown.Value.ToString();
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //高级（第三方驱动程序设置界面）
        private void btnSenior_Click(object sender, EventArgs e)
        {
            // The handler is raised only when something has subscribed; with no subscriber the
            // click does nothing.
            if (ParaSeniorCalled != null)
            {
                ParaSeniorCalled();
            }
        }
        //权宜之计：解决脉冲数不能先于采样时间设置的问题
        private void cboTimeOfDataArray_TextChanged(object sender, EventArgs e)
        {
            // TextChanged and Leave both run the same conversion, so DataConfig follows the combo
            // text while it is typed and again when focus leaves.
            SetTEValueByTimeOfDataArray();
        }
        private void cboTimeOfDataArray_Leave(object sender, EventArgs e)
        {
            SetTEValueByTimeOfDataArray();
        }

        /// <summary>
        /// 把数组采样时间放到配置里面
        /// </summary>
        private void SetTEValueByTimeOfDataArray()
        {
            // TextChanged fires while the box is being edited, so empty or partial text is skipped
            // instead of failing in float.Parse.
            if (!float.TryParse(cboTimeOfDataArray.Text, out _))
            {
                return;
            }
            int HourValue, MinuteValue, SecondValue, HundredthValue;

            // Total seconds are split into hours, minutes within the hour, whole seconds and
            // hundredths. For example 3725.5 gives 1 h, 2 min, 5 s and 50, which is
            // "TE01:02:05:50". Hours above 23 are sent as "00" by SetTE.
            HourValue = (int)((float.Parse(cboTimeOfDataArray.Text) / 3600f));
            MinuteValue = (int)((float.Parse(cboTimeOfDataArray.Text) / 60f) % 60f);
            SecondValue = (int)((float.Parse(cboTimeOfDataArray.Text)) % 60f);
            HundredthValue = (int)(((float.Parse(cboTimeOfDataArray.Text) % 60f) - SecondValue) * 100f);

             iflowSendCMD.DataConfig = SetTE(HourValue, MinuteValue, SecondValue, HundredthValue);
        }
        #endregion
        /// <summary>
        /// 得命令串
        /// </summary>
        /// <param name="section"></param>

        void GetValue(string section)
        {
            //若前面没有处理过，则，取下位机配置文件
            LastConfig lastConfig = new LastConfig(Elements.IFlowPath + "config\\Sip\\lastConfig.cfg");
            // Each command field is replaced by the string stored under its key in the given
            // section. The drift-correction flag and the GPS distance at the end are read through
            // GetNumFromCommand, and the distance is then divided by 100, so a stored 250 becomes
            // 2.5.
            iflowSendCMD.SensorDriver = lastConfig.LoadLastPara(null, section, "SensorDriver");
            iflowSendCMD.SystemConfig = lastConfig.LoadLastPara(null, section, "SystemConfig");
            iflowSendCMD.DataConfig = lastConfig.LoadLastPara(null, section, "DataConfig");
            iflowSendCMD.Magnification = lastConfig.LoadLastPara(null, section, "Magnification");
            iflowSendCMD.Discar = lastConfig.LoadLastPara(null, section, "Discar");
            iflowSendCMD.ExpSyste = lastConfig.LoadLastPara(null, section, "ExpSyste");
            iflowSendCMD.Depth = lastConfig.LoadLastPara(null, section, "Depth");
            iflowSendCMD.EX = lastConfig.LoadLastPara(null, section, "EX");
            iflowSendCMD.Phase = lastConfig.LoadLastPara(null, section, "Phase");
            iflowSendCMD.RollOff = lastConfig.LoadLastPara(null, section, "RollOff");
            iflowSendCMD.Output = lastConfig.LoadLastPara(null, section, "Output");
            iflowSendCMD.T = lastConfig.LoadLastPara(null, section, "T");
            iflowSendCMD.F = lastConfig.LoadLastPara(null, section, "F");
            iflowSendCMD.Mode = lastConfig.LoadLastPara(null, section, "Mode");
            iflowSendCMD.Simrate = lastConfig.LoadLastPara(null, section, "Simrate");
            iflowSendCMD.ADCPForecastDistance = lastConfig.LoadLastPara(null, section, "ADCPForecastDistance");
            iflowSendCMD.ADCPUnitLayerHeight = lastConfig.LoadLastPara(null, section, "ADCPUnitLayerHeight");
            iflowSendCMD.ADCPBlankDistance = lastConfig.LoadLastPara(null, section, "ADCPBlankDistance");
            iflowSendCMD.ADCPTrackDepth = lastConfig.LoadLastPara(null, section, "ADCPTrackDepth");
            iflowSendCMD.SystemConfigOne = lastConfig.LoadLastPara(null, section, "SystemConfigOne");
            iflowSendCMD.SetSynTime = lastConfig.LoadLastPara(null, section, "SetSynTime");
            iflowSendCMD.GetSynTime = lastConfig.LoadLastPara(null, section, "GetSynTime");
            iflowSendCMD.ADVManAliasDis = lastConfig.LoadLastPara(null, section, "ADVManAliasDis");
            iflowSendCMD.PluseMode = lastConfig.LoadLastPara(null, section, "PluseMode");
            // DockingPlace and TransducerCenterSpacing are loaded only when the stored
            // DockingPlace has no '-'; otherwise both keep their current values.
            if (!lastConfig.LoadLastPara(null, section, "DockingPlace").Contains("-"))
            {
                iflowSendCMD.DockingPlace = lastConfig.LoadLastPara(null, section, "DockingPlace");
                iflowSendCMD.TransducerCenterSpacing = lastConfig.LoadLastPara(null, section, "TransducerCenterSpacing");
            }

            iflowSendCMD.StartingDistance = lastConfig.LoadLastPara(null, section, "StartingDistance");
            iflowSendCMD.Department = lastConfig.LoadLastPara(null, section, "Department");
            iflowSendCMD.Config = lastConfig.LoadLastPara(null, section, "Config");
            iflowSendCMD.Salinity = lastConfig.LoadLastPara(null, section, "Salinity");
            // 是否漂移订正
            IFlowSys.SaveResultOrigin = GetNumFromCommand(lastConfig.LoadLastPara(null, section, "IfADCPFlowAdjust"));
            // 读取distance
            distance = GetNumFromCommand(lastConfig.LoadLastPara(null, section, "Gpsdistance")) / 100f;
        }

    }
}
