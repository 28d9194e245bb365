using System;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.Drawing.Printing;
using FCollector.DataStruct;
using FSurveyLib;
using FReport;

namespace FReport
{
    public partial class FlowResult : Form
    {
        private void FlowResult_Load(object sender, EventArgs e)
        {
            #region 绑定数据
            txtStation.Text = IFlowSys.IFowTask.measureSiteInfo.SiteName;
            txtWeather.Text = IFlowSys.IFowTask.measureEnvironment.Weather;
            txtWind.Text =  IFlowSys.IFowTask.measureEnvironment.Wind;
            txtBoat.Text = IFlowSys.IFowTask.measureSiteInfo.BoatNum;
            txtSpeed.Text = Frequency(IFlowSys.Frequency);

            // WaterLevel must hold at least two entries: index 0 is the start level and index 1 is
            // the end level. Convert.ToDecimal throws when the value is outside the range of the
            // decimal type.
            numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.IFowTask.measureEnvironment.WaterLevel[0]);
            numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.IFowTask.measureEnvironment.WaterLevel[1]);

            lblSWLUnit.Text = "(" + IFlowSys.IFowTask.CurUnit + ")";
            lblEWLUnit.Text = "(" + IFlowSys.IFowTask.CurUnit + ")";
            lblMWLUnit.Text = "(" + IFlowSys.IFowTask.CurUnit + ")";
            lblRWLUnit.Text = "(" + IFlowSys.IFowTask.CurUnit + ")";

#if OTHER_REPORT_VERSION // another version's iFlowInfo.WorkFrequency (a sending mode), which 035's iFlowInfo does not hold
            if (lines.Count > 0 && curLine != null)
            {
                // When a line is selected, the frequency recorded on its first raw record replaces
                // the system setting shown just above. This requires OriFlowRecordList to be
                // non-empty.
                txtSpeed.Text = Frequency(curLine.OriFlowRecordList[0].WorkFrequency);
            }
#endif

            txtFirmVer.Text = IFlowSys.DSPSoftVersion;
            txtSoftVer.Text = IFlowSys.SoftwareVersion;
            txtGPS.Text = IFlowSys.IFowTask.measureInstrument.GPSType;
            txtHDT.Text = IFlowSys.IFowTask.measureInstrument.CompassType;
            txtDepthVer.Text = IFlowSys.IFowTask.measureInstrument.DepthType;
            txtComputerName.Text = Environment.MachineName;
            txtEquipNo.Text = IFlowSys.SerialNum;

            numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.IFowTask.measureEnvironment.WaterLevel[0]);
            numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.IFowTask.measureEnvironment.WaterLevel[1]);
            numAveragerWaterLevel.Value = Convert.ToDecimal(Math.Round(IFlowSys.IFowTask.measureEnvironment.MeanWaterLevel, 2));
            numCorrectWaterLevel.Value = Convert.ToDecimal(Math.Round(IFlowSys.IFowTask.measureEnvironment.MeanWaterLevel, 2));

            txtRemark.Text = IFlowSys.IFowTask.measureSiteInfo.Note;
            #endregion
        }

#if OTHER_REPORT_VERSION // Frequency(FrequencyType): sending modes (OnTime, FMC, Self, Ask, NPos...) of another version's FrequencyType; 035's FrequencyType holds the transducer frequencies (Sys75k...)
        //计盘频率
        private string Frequency(FrequencyType type)
        {
            string value = "";
            // The XY3000 text differs from the other models for the TimeOrFMC, Coustom and NPos
            // cases. Types that are not listed produce an empty string.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.XY3000)
            {
                if (type == FrequencyType.OnTime)
                {
                    value += "间隔发";
                }
                else if (type == FrequencyType.FMC)
                {
                    value += "定位发";
                }
                else if (type == FrequencyType.Self)
                {
                    value += "定时发";
                }
                else if (type == FrequencyType.Ask)
                {
                    value += "等待发";
                }
                else if (type == FrequencyType.NPos)
                {
                    value += "N定位发";
                }
                else if (type == FrequencyType.TimeOrFMC)
                {
                    value += "定位距离发";
                }
                else if (type == FrequencyType.Coustom)
                {
                    value += "定位发(计时)";
                }
            }
            else
            {
                if (type == FrequencyType.OnTime)
                {
                    value += "间隔发";
                }
                else if (type == FrequencyType.FMC)
                {
                    value += "定位发";
                }
                else if (type == FrequencyType.Self)
                {
                    value += "定时发";
                }
                else if (type == FrequencyType.Ask)
                {
                    value += "等待发";
                }
                else if (type == FrequencyType.NPos)
                {
                    value += " N定位发";
                }
                else if (type == FrequencyType.TimeOrFMC)
                {
                    value += "(按时间或定位)定时发";
                }
                else if (type == FrequencyType.Coustom)
                {
                    value += "特殊开始点";
                }
            }
            return value;
        }
#endif

        private string Frequency(string type)
        {
            string value = "";
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.XY3000)
            {
                value = "";
                // The letter flags are independent, so a code holding several letters concatenates
                // every matching label. The Contains calls throw if type is null.
                if (type.Contains("Y"))
                {
                    value += "间隔发";
                }
                if (type.Contains("F"))
                {
                    value += "定位发";
                }
                if (type.Contains("S"))
                {
                    value += "定时发";
                }
                if (type.Contains("A"))
                {
                    value += "等待发";
                }
                if (type.Contains("N"))
                {
                    value += "N定位发";
                }
                if (type.Contains("P"))
                {
                    value += "定位距离发";
                }
                if (type.Contains("K"))
                {
                    value+="定位发(计时)";
                }
            }
            else
            {
                // Models other than XY3000 show the raw code unchanged.
                value = type;
            }

            return value;
        }

#region 处理过程
        /// <summary>
        /// Formats a discharge string to three significant digits. Non-positive values are returned
        /// as rounded, with no padding. Any parse or conversion failure yields an empty string
        /// rather than an exception.
        /// </summary>
        public string DischargeProcess(string str)
        {
            string result = "";
            try
            {
                decimal ndeci = Convert.ToDecimal(str);

                double nmid = SignificantFigure(Convert.ToDouble(str), 3);

                // Going through the double's string form keeps the rounded value as a short
                // decimal. For example, 123.456 becomes 123 and 0.012345 becomes 0.0123.
                ndeci = Convert.ToDecimal(nmid.ToString());
                result = ndeci.ToString();

                if (ndeci<=decimal.Zero)
                {
                    return result;
                }

                if (result.Contains("."))
                {
                    decimal integral = Math.Truncate(ndeci);

                    // Math.Truncate on a decimal can keep a trailing scale, so the split takes
                    // only the digits before any point. When the value has three or more integer
                    // digits (e.g. 102.5 or 1000), the fraction is dropped with F0.
                    if (integral.ToString().Split('.')[0].Length >= 3)
                    {
                        result = ndeci.ToString("F0");
                    }
                    else
                    {
                        int locate = result.IndexOf(".");
                        int decimals = result.Substring(locate).Replace(".", "").Length;

                        // Pads the fraction to at least two places. For example, 1.5 becomes
                        // "1.50" and 12.3 becomes "12.30". Longer fractions such as 0.0123 are
                        // left as they are.
                        while (decimals < 2)
                        {
                            result += "0";
                            decimals++;
                        }
                    }
                }
                else
                {
                    // Handles whole numbers with no decimal point. A single-digit integer such as
                    // 5 becomes "5.0". Two or more digits (e.g. 12 or 450) are left unpadded.
                    int length = Math.Truncate(ndeci).ToString().Length;

                    if (length < 2)
                    {
                        result += ".";

                        while (length < 2)
                        {
                            result += "0";
                            length++;
                        }
                    }
                }
            }

            catch
            {
                result = "";
            }

            return result;
        }


        /// <summary>
        /// 获取有效位
        /// </summary>
        public static double SignificantFigure(double d, int n)
        {
            // Zero has no logarithm, so it is returned directly.
            if (d == 0.0)
            {
                return 0.0;
            }
            else if (d > 1)
            {
                // Converts significant digits into decimal places. For d = 1234 and n = 3, Log10
                // floors to 3, so n becomes -1.
                n = n - (int)Math.Floor(Math.Log10(d)) - 1;
            }
            else if (d < -1)
            {
                n = n - (int)Math.Floor(Math.Log10(-d)) - 1;
            }
            else
            {
                // Covers |d| <= 1. For d = 0.012345, 1/|d| is about 81, so 1 is added and n = 4,
                // giving 0.0123. At exactly 1 or -1 nothing is added, so the value keeps n decimal
                // places.
                n += (int)Math.Floor(Math.Log10(1 / Math.Abs(d)));
            }

            // Math.Round cannot take negative places. Rounding is instead done at the tens,
            // hundreds and so on by scaling. For example, 1234 / 10 rounds to 123 and becomes
            // 1230.
            if (n < 0)
            {
                d = Math.Round(d / Math.Pow(10, -n), 0) * Math.Pow(10, -n);
                n = 0;
            }
            return Math.Round(d, n);
        }

#endregion
    }
}
