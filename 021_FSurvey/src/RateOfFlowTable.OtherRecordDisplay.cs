/*
 * Builds one grid row of display text for each flow record of a survey line, then shows the table.
 * Each record is cast to ADPDS_RateOfFlow, and its enum fields become Chinese or short labels.
 * Flags equal to 1 read as valid, and marker values (-1000, 655.35f, 255) become empty cells. Many
 * centi-scaled values are divided by 100. The table is cleared first, rows are appended in list
 * order, and DataShow runs once at the end. disDataTable must already be assigned before
 * SetDisplayData is called.
 */
using FCollector.DataStruct;
using System;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class RateOfFlowTable : FCollector.Controls.BaseGridViewer
    {
        /// <summary>
        /// After SetDisplayData this holds the last record read. If the line has no records, it
        /// holds a freshly constructed, default record.
        /// </summary>
        ADPDS_RateOfFlow flowData;
        /// <summary>
        /// The target table that SetDisplayData clears and refills. It is not assigned here, so
        /// calling SetDisplayData while it is null throws at ClearCell.
        /// </summary>
        FCollector.Controls.DisplayDataTable disDataTable;
        private void SetDisplayData(FSurveyLine line)
        {
            // Resets the field so that a line with zero records does not leave the previous line's
            // last record in place.
            flowData = new ADPDS_RateOfFlow();
            //流量数据
            int count = line.iFlowRecordList.Count;
            //基准方式
            string strReferData = "";
            //基准深度
            string strReferDepth = "";
            //基准流速
            string strReferSpeed = "";
            //流量数据-符合条件流速
            string strFlowLimitSpeed = "";
            //河底比例系数有效性
            string strCOExitance = "";
            //测量时间
            DateTime dtime;
            //结束时间
            DateTime dOverTime;
            //设备类型
            string strDeviceType = "";
            // Entries go to AddData in array order, so inserting or moving one entry shifts every
            // later column.
            string[] strData;
            //清空表
            disDataTable.ClearCell();
            // count is read once before the loop, so the list must not change while rows are
            // built.
            for (int i = 0; i < count; i++)
            {
                // The explicit cast throws InvalidCastException for an item of another type. A
                // null item passes the cast and is skipped below.
                flowData = (FCollector.DataStruct.ADPDS_RateOfFlow)(line.iFlowRecordList[i]);
                // A skipped record adds no row, so table row numbers can drift from list
                // positions. The first column shows the record's own iIndex.
                if (flowData == null)
                {
                    continue;
                }
                // Reset for each record, so an enum value not matched by the switch leaves an
                // empty cell rather than the previous record's label.
                strReferData = "";
                ADPDS_RateOfFlow.ReferType referType = flowData.reference;
                switch (referType)
                {
                    case ADPDS_RateOfFlow.ReferType.Water:
                        strReferData = "水深";
                        break;
                    case ADPDS_RateOfFlow.ReferType.Bottom:
                        strReferData = "河床";
                        break;
                    case ADPDS_RateOfFlow.ReferType.Up:
                        strReferData = "句心";
                        break;
                    case ADPDS_RateOfFlow.ReferType.Down:
                        strReferData = "底部";
                        break;
                }
                //基准深度
                strReferDepth = "";
                // Same pattern for the depth reference: any value other than the three cases gives
                // an empty cell.
                ADPDS_RateOfFlow.DepthReference depReference = flowData.depthReference;
                switch (depReference)
                {
                    case ADPDS_RateOfFlow.DepthReference.Bed:
                        strReferDepth = "河床钢尺";
                        break;
                    case ADPDS_RateOfFlow.DepthReference.Bar:
                        strReferDepth = "测深杆";
                        break;
                    case ADPDS_RateOfFlow.DepthReference.SoundDepth:
                        strReferDepth = "声深";
                        break;
                }
                //基准流速
                strReferSpeed = "";
                // Velocity reference. None is shown as a literal label rather than as an empty
                // cell.
                ADPDS_RateOfFlow.VelocityReference velReference = flowData.velocityReference;
                switch (velReference)
                {
                    case ADPDS_RateOfFlow.VelocityReference.None:
                        strReferSpeed = "无";
                        break;
                    case ADPDS_RateOfFlow.VelocityReference.BT:
                        strReferSpeed = "BT";
                        break;
                    case ADPDS_RateOfFlow.VelocityReference.GGA:
                        strReferSpeed = "GGA";
                        break;
                }
                //流量数据-符合条件流速
                strFlowLimitSpeed = flowData.nActVelocity == 1 ? "有效" : "无效";
                //河底比例系数有效性
                strCOExitance = flowData.nOValidExitance == 1 ? "有效" : "无效";
                //设备类型
                strDeviceType = "";
                // Device type. Unmatched values stay empty, while None has its own label.
                ADPDS_RateOfFlow.DeviceType devType = flowData.FlowSpeed_type;
                switch (devType)
                {
                    case ADPDS_RateOfFlow.DeviceType.None:
                        strDeviceType = "无设备";
                        break;
                    case ADPDS_RateOfFlow.DeviceType.ADPM9:
                        strDeviceType = "ADPM9";
                        break;
                    case ADPDS_RateOfFlow.DeviceType.SonTekPCADCP:
                        strDeviceType = "萨顿";
                        break;
                    case ADPDS_RateOfFlow.DeviceType.ADM9_EEK:
                        strDeviceType = "ADCP-EEK";
                        break;
                }
                //测量时间
                dtime = new DateTime(2000 + flowData.iYear, (int)flowData.iMonth, (int)flowData.iDay, (int)flowData.iHour, (int)flowData.iMinute, (int)flowData.iSecond);
                // Years are stored as an offset from 2000, so iYear 23 gives 2023. If any part is
                // out of range (for example month 0), the DateTime constructor throws
                // ArgumentOutOfRangeException. That stops the whole fill with the table partly
                // filled and DataShow not called.
                dOverTime = new DateTime(2000 + flowData.iEYear, (int)flowData.iEMonth, (int)flowData.iEDay, (int)flowData.iEHour, (int)flowData.iEMinute, (int)flowData.iESecond);
                // Marker checks come before scaling. For example, dDepth 655.35f gives an empty
                // cell, while dDepth 153 gives "1.53". Values compared with 255, such as
                // nCalcSSCmode, show blank when they equal 255. nStartEdge 1 is shown as the left
                // bank, and every other value as the right bank. Fields without a marker check are
                // always formatted.
                strData = new string[] {
                    (flowData.iIndex).ToString(),
                    (dtime.ToString("yyyy-MM-dd HH:mm:ss")),
                    (flowData.DeclinateMag!=-1000 ?flowData.DeclinateMag.ToString("0.0"):""),
                    (flowData.dMAG_360.ToString()),
                strFlowLimitSpeed,
                strCOExitance,
                 (flowData.dChannelWidth!=-1000 ?flowData.dChannelWidth.ToString("0.0"):""),
                 (flowData.dBottomCoE!=-1000?flowData.dBottomCoE.ToString("0.0"):""),
                 (flowData.K1!=-1000?flowData.K1.ToString("0.0"):""),
                strReferData,
                strReferDepth,
                strReferSpeed,
                (flowData.nVelocityMethod).ToString(),
                strDeviceType,
                (flowData.dTemperature).ToString(),
                dOverTime.ToString(@"yyyy-MM-dd HH:mm:ss"),
                ((flowData.dAvgMagVel/100).ToString("0.00")),
                ((flowData.dInstrumentDepth/100).ToString("0.00")),
                (flowData.dDepth!=655.35f?(flowData.dDepth/100).ToString("0.00"):""),
                (flowData.nCalcSSCmode==255?"":(flowData.nCalcSSCmode).ToString()),
                (flowData.dCalcSSC!=255?(flowData.dCalcSSC).ToString("0.0"):""),
                (flowData.dCalcMinSSC!=255?(flowData.dCalcMinSSC).ToString("0.0"):""),
                (flowData.nNumberEnsembles_Avg!=255?(flowData.nNumberEnsembles_Avg).ToString("0.0"):""),
                (flowData.dFlowRightDistance!=655.35f?(flowData.dFlowRightDistance).ToString("0.0"):""),
                (flowData.left_totalDepth!=655.35f?(flowData.left_totalDepth).ToString("0.0"):""),
                (flowData.right_totalDepth!=655.35f?(flowData.right_totalDepth/100).ToString("0.00"):""),
                (flowData.dDistanceToRight!=655.35f?(flowData.dDistanceToRight/100).ToString("0.00"):""),
                (flowData.dRivereftDistance!=655.35f?(flowData.dRivereftDistance/100).ToString("0.00"):""),
                (flowData.nBankSlectFinish==255?"":(flowData.nBankSlectFinish).ToString()),
                flowData.nSNR.ToString(),
                flowData.nSSC.ToString(),
                flowData.nDepth.ToString(),
                flowData.nMinDepth.ToString(),
                flowData.nFlowMagVelocity.ToString("0"),
                flowData.nFlowDirVelocity.ToString("0"),
                flowData.nMagDepthvelocity.ToString("0"),
                flowData.nDirDepthVelocity.ToString("0"),
                flowData.nDeltaMagVelocity.ToString("0"),
                flowData.nDeltaDirVelocity.ToString("0"),
                flowData.nTNR.ToString(),
                flowData.nPercentile_D6.ToString(),
                flowData.nPercentile_I6.ToString(),
                (flowData.dMeasuredDepth/100).ToString("0.00"),
                flowData.nMinDepthDepth.ToString(),
                (flowData.dHorizDistanceR/100).ToString("0.00"),
                flowData.nHorizDistanceD.ToString(),
                flowData.nBTLocation.ToString(),
                (flowData.nDGPSLocation).ToString(),
                ((flowData.dFlowLeft/100)).ToString("0.00"),
                ((flowData.dFlowRight/100)).ToString("0.00"),
                (flowData.dFlowTop/100).ToString("0.00"),
                ((flowData.dTotalFlow/100)).ToString("0.00"),
                (flowData.dTotalDischargeCorrection).ToString("0.00"),
                (flowData.dFlowTopRatio/100).ToString("0.00"),
                (flowData.dFlowLeftRatio/100).ToString("0.00"),
                (flowData.dFlowRightRatio/100).ToString("0.00"),
                flowData.nFlowLeftToptRatio.ToString("0.00"),
                flowData.nFlowTopRightRatio.ToString("0.00"),
                flowData.nFlowLeftTopRightRatio.ToString("0.00"),
                flowData.nFlowLeftRightRatio.ToString("0.00"),
                flowData.nStartEdge==1?"左岸":"右岸",
                flowData.fFlowTopEstimateRatio.ToString("0.00"),
                flowData.fFlowLeftEstimateRatio.ToString("0.00"),
                flowData.fFlowRightEstimateRatio.ToString("0.00"),

                (flowData.nLocationValid==1?"有效":"无效")
                        };
                // Unchecked centi-scaled fields can still print the marker: dMeasuredDepth 65535 /
                // 100 formats as "655.35". Any cell whose text is exactly "655.35" becomes a
                // single space, not an empty string. The match is on text, so it depends on the
                // formatting producing that exact string.
                strData = Array.ConvertAll<string, string>(strData, delegate (string str)
                {
                    if (str == "655.35")
                    {
                        return " ";
                    }
                    return str;
                });
                // Appends the finished row. Rows follow record order in iFlowRecordList.
                disDataTable.AddData(strData);
            }
            // Called once after all rows are added. It is also reached when there are no records,
            // showing the cleared table.
            DataShow();
        }
    }
}
