/*
 * Fills the flow-meter summary grid. ShowData casts the incoming objects to ADPDS_RateOfFlow,
 * sorts them by file name and then start line, picks which records become rows, converts and
 * rounds their values, and passes the resulting DisplayDataTable to SetDataNewDisplay on the
 * control's thread. Which records are kept depends on hideSameLine, which the AddSameLineBtn
 * override flips each time the base menu handler hides or shows repeated lines. The kept positions
 * go into seclectlines for the base row-hiding methods, and SetTableHeaderText maps column names
 * to the displayed Chinese headers through the base SetColumnHeadText.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey;
/// <summary>
/// 流速仪表格
/// </summary>
public partial class RateOfFlowTable : BaseGridViewer
{
    /// <summary>
    /// Starts false, so the first ShowData keeps records of consecutive files that share a start
    /// line.
    /// </summary>
    private bool hideSameLine;

    /// <summary>
    /// 初始化
    /// </summary>
    public RateOfFlowTable()
    {
        InitializeComponent();
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    /// <param name="datas"></param>
    public override void ShowData(List<object> datas, FlowUnit flowunit, AreaUnit areaunit, SpeedUnit speedunit)
    {
        List<ADPDS_RateOfFlow> dist = new List<ADPDS_RateOfFlow>();
        short filename = 0;
        short startline = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            // Each item must be an ADPDS_RateOfFlow, or the cast throws.
            dist.Add((ADPDS_RateOfFlow)datas[i]);
        }
        // The sort puts the records of one file next to each other, ordered by line, which the
        // grouping below relies on.
        dist = dist.OrderBy(a => a.FileName).ThenBy(a=>a.StartLine).ToList();
        // Refilled with the positions in the sorted list of the records that become rows.
        seclectlines.Clear();
        DisplayDataTable ddt = new DisplayDataTable();

        for (int i = 0; i < dist.Count; i++)
        {
            NPOIExpandOne rate = new NPOIExpandOne();

            // Each record is compared with the last one kept. A record from the same file is
            // skipped. A record from a new file with the same start line is skipped only while
            // hideSameLine is set; otherwise it is kept and becomes the new reference. Sorted
            // (file, line) pairs (1,5), (1,6), (2,5), (3,7) keep positions 0, 2 and 3 with the
            // flag off, and 0 and 3 with it on.
            if (i == 0)
            {
                filename = dist[0].FileName;
                startline = dist[0].StartLine;
                seclectlines.Add(i);
            }
            else
            {
                if (dist[i].FileName == filename)
                {
                    continue;
                }
                else
                {
                    if(dist[i].StartLine==startline)
                    {
                        // The flag is set whenever the button was last given the right arrow image.
                        if(hideSameLine)
                        {
                            // A skipped record does not become the reference, so later records are
                            // still compared with the last kept file and line.
                            continue;
                        }
                        else
                        {
                            filename = dist[i].FileName;
                            startline = dist[i].StartLine;
                            seclectlines.Add(i);
                        }
                    }
                    else
                    {
                        filename = dist[i].FileName;
                        startline = dist[i].StartLine;
                        seclectlines.Add(i);
                    }
                }
            }

            // Only records that passed the grouping reach this point, and each one adds one row to
            // ddt.
            rate.SetFileName(dist[i].FileName.ToString());
            rate.SetLine(dist[i].StartLine.ToString());
            rate.SetSerialNumber(dist[i].SerialNumber.ToString());
            rate.SetDSPVersion(dist[i].DSPVertion.ToString());
            rate.SerialEnsembleCount(dist[i].EnsembleCount.ToString());
            rate.SetSerialTime(dist[i].Time.ToString());
            // Flows go through ChangeFlowUnit, areas through ChangeAreaUnit and velocities through
            // ChangeSpeedUnit with the requested unit before rounding; widths, distances, depths,
            // angles and sensor readings are only rounded.
            rate.SetSerialTotalQ(iFlowUnit.ChangeFlowUnit(dist[i].TotalQ, flowunit).Round().ToString());
            rate.SetSerialNumber(dist[i].SerialNumber.ToString());
            rate.SetSerialTotalArea(iFlowUnit.ChangeAreaUnit(dist[i].TotalArea, areaunit).Round().ToString());
            rate.SetSerialTopQ(iFlowUnit.ChangeFlowUnit(dist[i].TopQ, flowunit).Round().ToString());
            rate.SetSerialRealQ(iFlowUnit.ChangeFlowUnit(dist[i].RealQ, flowunit).Round().ToString());
            rate.SetSerialBtmQ(iFlowUnit.ChangeFlowUnit(dist[i].BtmQ, flowunit).Round().ToString());
            rate.SetSerialLeftQ(iFlowUnit.ChangeFlowUnit(dist[i].LeftQ, flowunit).Round().ToString());
            rate.SetSerialRightQ(iFlowUnit.ChangeFlowUnit(dist[i].RightQ, flowunit).Round().ToString());
            rate.SetSerialWide(dist[i].Wide.Round().ToString());
            rate.SetSerialLineDis(dist[i].LineDis.Round().ToString());
            rate.SetSerialTrackDis(dist[i].TrackDis.Round().ToString());
            rate.SetSerialTackDir(dist[i].TrackDir.Round().ToString());
            rate.SetSerialActualRate(dist[i].ActualRate.Round().ToString());
            rate.SetSerialMaxWaterDepth(dist[i].MaxWaterDepth.Round().ToString());
            rate.SetSerialMaxFlowVel(iFlowUnit.ChangeSpeedUnit(dist[i].MaxFlowVel, speedunit).Round().ToString());
            rate.SetSerialAvgWaterDepth(dist[i].AvgWaterDepth.Round().ToString());
            rate.SetSerialAvgFlowVel(iFlowUnit.ChangeSpeedUnit(dist[i].AvgFlowVel, speedunit).Round().ToString());
            rate.SetSerialAvgFlowDir(dist[i].AvgFlowDir.Round().ToString());
            rate.SetSerialAvgBoatVel(iFlowUnit.ChangeSpeedUnit(dist[i].AvgBoatVel, speedunit).Round().ToString());
            rate.SetSerialAvgBoatDir(dist[i].AvgBoatDir.Round().ToString());
            rate.SetSerialCurWaterDepth(dist[i].CurWaterDepth.Round().ToString());
            rate.SetSerialCurFlowVel(iFlowUnit.ChangeSpeedUnit(dist[i].CurFlowVel, speedunit).Round().ToString());
            rate.SetSerialCurFlowDir(dist[i].CurFlowDir.Round().ToString());
            rate.SetSerialCurBoatVel(iFlowUnit.ChangeSpeedUnit(dist[i].CurBoatVel, speedunit).Round().ToString());
            rate.SetSerialCurBoatDir(dist[i].CurBoatDir.Round().ToString());
            rate.SetSerialSensorHeading(dist[i].Heading.Round().ToString());
            rate.SetSerialSensorPitch(dist[i].Pitch.Round().ToString());
            rate.SetSerialSensorRoll(dist[i].Roll.Round().ToString());
            rate.SetSerialSensorTemperature(dist[i].Temperature.Round().ToString());
            rate.SetSerialSensorPressDrop(dist[i].PressDrop.Round().ToString());
            rate.SetSerialEarthFieldIntensity(dist[i].BlindRange.Round().ToString());
            rate.SetSerialWaterThicknessK(dist[i].WaterLayerThicknessK.Round().ToString());
            rate.SetSerialWaterLayerCountK(dist[i].WaterLayerCountK.ToString());
            rate.SetSerialWaterThicknessC(dist[i].WaterLayerThickness.Round().ToString());
            rate.SetSerialWaterLayerCountC(dist[i].WaterLayerCount.ToString());
            rate.SetSerialEarthFieldIntensity(dist[i].BlindRange.Round().ToString());
            rate.SetSerialFuzzySpeed(dist[i].FuzzySpeed.Round().ToString());
            rate.SetSerialPingFace(dist[i].PingSurface.ToString());
            rate.SetSerialPulseNumberInWater(dist[i].ImpulseNumToWater.ToString());
            rate.SetSerialPulseNumberInEarth(dist[i].ImpulseNumToEarth.ToString());
            rate.SetSerialPingFifthInPulse(dist[i].PingNumOfFifthBeam.ToString());
            ddt.AddData(rate.GetData().ToArray());
        }

        // Grid updates must run on the thread that owns the control, so a call from another thread
        // is marshalled with Invoke, which waits until the display has been set.
        if (InvokeRequired)
        {
            Invoke(new MethodInvoker(() => { SetDataNewDisplay(ddt); })) ;
        }
        else
        {
            SetDataNewDisplay(ddt);
        }
    }

    /// <summary>
    /// 增加同一个测段删除按钮
    /// </summary>
    protected override void AddSameLineBtn()
    {
        // The arrow image shows the on/off state for hiding repeated transects, kept in a flag
        // that ShowData reads when it groups the rows.
        if (hideSameLine)
        {
            closeBtn.Image = Properties.Resources.strLeft;
            hideSameLine = false;
        }
        else
        {
            closeBtn.Image = Properties.Resources.strRight;
            hideSameLine = true;
        }
    }

    /// <summary>
    /// Keys are grid column Names and values are the header texts; through SetColumnHeadText, any
    /// column missing from the dictionary keeps its current header.
    /// </summary>
    private void SetTableHeaderText()
    {
        Dictionary<string, string> col_heads = new Dictionary<string, string>() { { "SerialNumber", "序号" }, { "FileName", "文件名" }, { "StartLine", "测线" } ,
                                                                              { "DSPVersion","DSP版本" },{ "EnsembleCount","集合数"},{"Time","时间" },{ "TotalQ","总流量" },{ "TotalArea","总面积" },
                                                                              { "TopQ","顶部流量" },{ "RealQ","实测流量" },{ "BottomQ","底部流量" },{ "LeftQ","左边流量" },{ "RightQ","右边流量" },
                                                                              { "Wide","宽度" },{ "LineDis","航迹距离" },{ "TrackDis","测量距离" },{ "TrackDir","测量航向" },{ "ActualRate","实际比"}, {"MaxWaterDepth","最大水深"},
                                                                              { "MaxFlowVel","最大流速"},{ "AvgWaterDepth","平均水深"},{ "AvgFlowVel","平均流速"},{ "AvgFlowDir","流向" },{ "AvgBoatVel","平均速度" },{ "AvgBoatDir","平均航向" },
                                                                              { "CurWaterDepth","当前水深"},{ "CurFlowVel","当前流速"},{ "CurFlowDir","当前流向" },{ "CurBoatVel","当前航速" },{ "CurBoatDir","当前航向"},
                                                                              { "SensorHeading","传感器航向" },{ "SensorPitch","传感器俯仰值" },{ "SensorRoll","传感器旋转角度" },{ "SensorTemperature","传感器温度" },{ "SensorPressDrop","传感器气压"},
                                                                              { "EarthFieldIntensity","地磁场强度" },{ "WaterThicknessK","水层厚度(高分辨率)" },{ "WaterLayerCountK","水层个数(高分辨率)" },{ "WaterThicknessC","水层厚度(慢采样)" },{ "WaterLayerCountC","水层个数(慢采样)" },
                                                                              { "FuzzySpeed","模糊速度" },{ "PingFace","Ping面" },{ "PulseNumberInWater","水中脉冲数" },{ "PulseNumberInEarth","大地跟踪脉冲数"}, {"PingFifthInPulse","第五束脉冲" } };
        base.SetColumnHeadText(col_heads);
    }
}
