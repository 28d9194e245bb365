using System;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurvey.Properties;

namespace FSurvey
{
    public partial class RateOfFlowTable : BaseGridViewer
    {
        ADPDS_RateOfFlow flowData;
        DisplayDataTable disDataTable;

        /// <summary>
        /// Rebuilds the grid from a survey line's discharge records (each record's
        /// OriADPData.RateOfFlow), one row per record that has one, in the column order of the
        /// unit hints InitParamsInfo sets; lengths, areas, discharges and speeds are shown in the
        /// current units. The column hinted as a discharge after the right-bank discharge has no
        /// field in the record and stays empty. An empty list leaves a cleared table.
        /// </summary>
        private void SetDisplayData(FSurveyLine line)
        {
            // Units are read once before the loop, so every row of one rebuild uses the same unit
            // set.
            UnitSystem unit = IFlowSys.IFowTask.CurUnit;
            // line and its iFlowRecordList must be non-null, or this throws
            // NullReferenceException.
            for (int i = 0; i < line.iFlowRecordList.Count; i++)
            {
                iFlowInfo record = line.iFlowRecordList[i];
                // flowData is a field. After the loop it holds the last record's value, which is
                // null if that record had no discharge data.
                flowData = record == null || record.OriADPData == null ? null : record.OriADPData.RateOfFlow;
                if (flowData == null)
                {
                    continue;
                }
                // D4 and D2 zero-pad to four and two digits, so 7 gives "0007" and "07". The D
                // specifier accepts only integer types; a floating field would throw
                // FormatException.
                string startTime = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", flowData.StartTimeYear, flowData.StartTimeMonth, flowData.StartTimeDay, flowData.StartTimeHour, flowData.StartTimeMin, flowData.StartTimeSec);
                string curTime = string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", flowData.CurTimeYear, flowData.CurTimeMonth, flowData.CurTimeDay, flowData.CurTimeHour, flowData.CurTimeMin, flowData.CurTimeSec);
                // Position i must match column i of the header InitParamsInfo builds. Lengths and
                // areas use two decimals and discharges and speeds use three. Separators follow
                // the current culture.
                string[] strData = new string[] {
                    flowData.Time.ToString(),
                    startTime,
                    iFlowUnit.ChangeLengthUnit(flowData.Dadcp, unit.Lengthunit).ToString("0.00"),
                    flowData.FileName.ToString(),
                    flowData.StartLine.ToString(),
                    iFlowUnit.ChangeLengthUnit(flowData.LeftDis, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.RightDis, unit.Lengthunit).ToString("0.00"),
                    flowData.FlowMode.reference.ToString(),
                    flowData.FlowMode.depthReference.ToString(),
                    flowData.FlowMode.velocityReference.ToString(),
                    flowData.SerialPortMode.ToString(),
                    flowData.SerialNumber.ToString(),
                    flowData.Device.ToString(),
                    flowData.DSPVertion,
                    flowData.EnsembleCount,
                    curTime,
                    iFlowUnit.ChangeFlowUnit(flowData.TotalQ, unit.Flowunit).ToString("0.000"),
                    iFlowUnit.ChangeAreaUnit(flowData.TotalArea, unit.Areaunit).ToString("0.00"),
                    iFlowUnit.ChangeFlowUnit(flowData.TopQ, unit.Flowunit).ToString("0.000"),
                    iFlowUnit.ChangeFlowUnit(flowData.RealQ, unit.Flowunit).ToString("0.000"),
                    iFlowUnit.ChangeFlowUnit(flowData.BtmQ, unit.Flowunit).ToString("0.000"),
                    iFlowUnit.ChangeFlowUnit(flowData.LeftQ, unit.Flowunit).ToString("0.000"),
                    iFlowUnit.ChangeFlowUnit(flowData.RightQ, unit.Flowunit).ToString("0.000"),
                    "",
                    iFlowUnit.ChangeLengthUnit(flowData.Wide, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.LineDis, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.TrackDis, unit.Lengthunit).ToString("0.00"),
                    flowData.TrackDir.ToString("0.00"),
                    flowData.ActualRate.ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.MaxWaterDepth, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeVelocityUnit(flowData.MaxFlowVel, unit.Velocityunit).ToString("0.000"),
                    iFlowUnit.ChangeLengthUnit(flowData.AvgWaterDepth, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeVelocityUnit(flowData.AvgFlowVel, unit.Velocityunit).ToString("0.000"),
                    flowData.AvgFlowDir.ToString("0.00"),
                    iFlowUnit.ChangeVelocityUnit(flowData.AvgBoatVel, unit.Velocityunit).ToString("0.000"),
                    flowData.AvgBoatDir.ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.CurWaterDepth, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeVelocityUnit(flowData.CurFlowVel, unit.Velocityunit).ToString("0.000"),
                    flowData.CurFlowDir.ToString("0.00"),
                    iFlowUnit.ChangeVelocityUnit(flowData.CurBoatVel, unit.Velocityunit).ToString("0.000"),
                    flowData.CurBoatDir.ToString("0.00"),
                    flowData.Heading.ToString("0.00"),
                    flowData.Pitch.ToString("0.00"),
                    flowData.Roll.ToString("0.00"),
                    flowData.Temperature.ToString("0.0"),
                    iFlowUnit.ChangeLengthUnit(flowData.PressDrop, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.BlindRange, unit.Lengthunit).ToString("0.00"),
                    iFlowUnit.ChangeLengthUnit(flowData.WaterLayerThicknessK, unit.Lengthunit).ToString("0.00"),
                    flowData.WaterLayerCountK.ToString(),
                    iFlowUnit.ChangeLengthUnit(flowData.WaterLayerThickness, unit.Lengthunit).ToString("0.00"),
                    flowData.WaterLayerCount.ToString(),
                    iFlowUnit.ChangeVelocityUnit(flowData.FuzzySpeed, unit.Velocityunit).ToString("0.000"),
                    flowData.PingSurface.ToString(),
                    flowData.ImpulseNumToWater.ToString(),
                    flowData.ImpulseNumToEarth.ToString(),
                    flowData.PingNumOfFifthBeam.ToString()
                };
                // disDataTable must exist. Rows append after whatever it already holds.
                disDataTable.AddData(strData);
            }
            // This runs even when no record added a row, so an empty list still refreshes the
            // view.
            DataShow();
        }

        /// <summary>
        /// 在界面线程上显示表格数据
        /// </summary>
        private void DataShowOnUiThread(object sender, EventArgs e)
        {
            // Until InitParamsInfo has produced headers, nothing is pushed to the viewer.
            if (this.disDataTable == null || this.disDataTable.HeaderData == null) return;

            dataViewer1.SetDataDisplay(this.disDataTable);
        }

        /// <summary>
        /// 在界面线程上按当前单位重建提示信息并刷新表格
        /// </summary>
        private void ChangeUnitLabelInfosOnUiThread(object sender, EventArgs e)
        {
            // Hints are rebuilt first, so the refreshed rows below use the new units.
            InitParamsInfo();
            if (this.surveyLine != null)
            {
                // The current record is replayed through the change handler to rebuild the rows.
                // CurIflowInfo may be null here.
                SurveyLine_OnCurIflowInfoChange(this.surveyLine, this.surveyLine.CurIflowInfo);
            }
        }

        /// <summary>
        /// 时间列的单位提示
        /// </summary>
        private static string GetTimeTooltip()
        {
            return "秒";
        }

        /// <summary>
        /// 角度单位
        /// </summary>
        private static string GetAngleUnitText()
        {
            return "度";
        }

        /// <summary>
        /// 温度单位
        /// </summary>
        private static string GetTemperatureUnitText()
        {
            return "℃";
        }
    }

    /// <summary>
    /// 按键名取界面文本
    /// </summary>
    internal static class RateOfFlowTableText
    {
        /// <summary>
        /// 取键名对应的资源文本，资源中没有时返回键名本身
        /// </summary>
        public static string BeLang(this string key, string category = null)
        {
            // category is ignored. GetString uses the current UI culture and returns null for a
            // missing key, which falls back to the key. A null key throws ArgumentNullException.
            return Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}
