/*
 * Rebuilds which flow-survey parameters the display shows, based on the entries the user has
 * selected. RefrashPramsInfos first empties infoViewer1's items and infoList and calls DataSet. It
 * then calls ParamStatusReset on IFlowSys.CurrentDispalyConfig and walks SelectedInfo, setting
 * isShow on the status object that matches each entry's Name. Voltage entries also get their Text
 * refreshed from GetVoltageText. Finally it saves the config and re-invokes
 * SurveyLine_OnCurIflowInfoChange with the survey line's current info, so the view is redrawn from
 * the new flags.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Linq;
using System.Windows.Forms;

namespace FSurvey
{
    /// <summary>
    /// 流量测验要素信息显示窗口
    /// </summary>
    public partial class ParameterForm : BaseInfoViewer
    {
        /// <summary>
        /// Recomputes display flags from SelectedInfo and forces a redraw; the steps run in a fixed
        /// order of clear, reset, set flags, save, redraw.
        /// </summary>
        private void RefrashPramsInfos()
        {
            // Both the viewer's items and infoList are emptied before DataSet runs, so the rebuild
            // starts from empty collections instead of appending to what the previous refresh
            // produced.
            infoViewer1.Items.Clear();
            infoList.Clear();
            DataSet();
            // The loop below only ever sets isShow to true and never to false, so this call runs
            // first, before any flag is set for the current selection.
            IFlowSys.CurrentDispalyConfig.ParamStatusReset();

            // The loop indexes by position rather than using foreach because the Voltage case
            // writes back into SelectedInfo[i]; Count() is the LINQ extension and is re-evaluated
            // on each pass.
            for (int i = 0; i < SelectedInfo.Count(); i++)
            {
                // Name is converted to text and compared against ParameterString constants, which
                // a switch requires to be compile-time constants; duplicates in SelectedInfo just
                // set the same flag to true again.
                var val = SelectedInfo[i].Name.ToString();
                switch (val)
                {
                    // Most cases map a constant to the status of the same name, e.g. OrigPingNum
                    // sets OrigPingNumStatus; a few use different status names, noted where they
                    // occur.
                    case ParameterString.OrigPingNum:
                        IFlowSys.CurrentDispalyConfig.OrigPingNumStatus.isShow = true;
                        break;
                    case ParameterString.DeviceModel:
                        IFlowSys.CurrentDispalyConfig.DeviceModelStatus.isShow = true;
                        break;
                    case ParameterString.PingSurface:
                        IFlowSys.CurrentDispalyConfig.PingSurfaceStatus.isShow = true;
                        break;
                    case ParameterString.Temperature:
                        IFlowSys.CurrentDispalyConfig.TemperatureStatus.isShow = true;
                        break;
                    case ParameterString.StartArea:
                        IFlowSys.CurrentDispalyConfig.StartAreaStatus.isShow = true;
                        break;
                    case ParameterString.ValidCell:
                        IFlowSys.CurrentDispalyConfig.ValidCellStatus.isShow = true;
                        break;
                    case ParameterString.ValidPing:
                        IFlowSys.CurrentDispalyConfig.ValidPingStatus.isShow = true;
                        break;
                    case ParameterString.StartTime:
                        IFlowSys.CurrentDispalyConfig.StartTimeStatus.isShow = true;
                        break;
                    case ParameterString.Longitude:
                        IFlowSys.CurrentDispalyConfig.LongitudeStatus.isShow = true;
                        break;
                    case ParameterString.Time:
                        IFlowSys.CurrentDispalyConfig.TimeStatus.isShow = true;
                        break;
                    case ParameterString.Roll:
                        IFlowSys.CurrentDispalyConfig.RollStatus.isShow = true;
                        break;
                    // The abbreviated discharge keys map to longer status names: QE sets
                    // QEndStatus, and QT below sets QTopStatus.
                    case ParameterString.QE:
                        IFlowSys.CurrentDispalyConfig.QEndStatus.isShow = true;
                        break;
                    case ParameterString.QT:
                        IFlowSys.CurrentDispalyConfig.QTopStatus.isShow = true;
                        break;
                    // Vb sets VboatStatus, and WidthSectionTotal below sets WidthStatus rather
                    // than a status with its own name.
                    case ParameterString.Vb:
                        IFlowSys.CurrentDispalyConfig.VboatStatus.isShow = true;
                        break;
                    case ParameterString.WidthSectionTotal:
                        IFlowSys.CurrentDispalyConfig.WidthStatus.isShow = true;
                        break;
                    case ParameterString.Pitch:
                        IFlowSys.CurrentDispalyConfig.PitchStatus.isShow = true;
                        break;
                    // QR sets QRealStatus and QP below sets QPerSStatus; adding a new key requires
                    // matching it to the correct status field here by hand.
                    case ParameterString.QR:
                        IFlowSys.CurrentDispalyConfig.QRealStatus.isShow = true;
                        break;
                    case ParameterString.QP:
                        IFlowSys.CurrentDispalyConfig.QPerSStatus.isShow = true;
                        break;
                    case ParameterString.Blank:
                        IFlowSys.CurrentDispalyConfig.BlankStatus.isShow = true;
                        break;
                    case ParameterString.Dadcp:
                        IFlowSys.CurrentDispalyConfig.DadcpStatus.isShow = true;
                        break;
                    // The constant here is itself named HmeanStatus and it maps to the status
                    // field HmeanStatus, with no extra suffix added.
                    case ParameterString.HmeanStatus:
                        IFlowSys.CurrentDispalyConfig.HmeanStatus.isShow = true;
                        break;
                    case ParameterString.ImpulseNumToEarth:
                        IFlowSys.CurrentDispalyConfig.ImpulseNumToEarthStatus.isShow = true;
                        break;
                    case ParameterString.ImpulseNumToWater:
                        IFlowSys.CurrentDispalyConfig.ImpulseNumToWaterStatus.isShow = true;
                        break;
                    case ParameterString.SurfaceBinsNum:
                        IFlowSys.CurrentDispalyConfig.SurfaceBinsNumStatus.isShow = true;
                        break;
                    case ParameterString.VerticalDepth:
                        IFlowSys.CurrentDispalyConfig.VerticalDepthStatus.isShow = true;
                        break;
                    case ParameterString.PingNumOfFifthBeam:
                        IFlowSys.CurrentDispalyConfig.PingNumOfFifthBeamStatus.isShow = true;
                        break;
                    case ParameterString.DeviceSerialNum:
                        IFlowSys.CurrentDispalyConfig.DeviceSerialNumStatus.isShow = true;
                        break;
                    case ParameterString.SurfaceCellSize:
                        IFlowSys.CurrentDispalyConfig.SurfaceCellSizeStatus.isShow = true;
                        break;
                    case ParameterString.TimeBetPings:
                        IFlowSys.CurrentDispalyConfig.TimeBetPingsStatus.isShow = true;
                        break;
                    // QTT sets QTotalStatus and QS further down sets QStartStatus, following the
                    // same short-key-to-long-status pattern.
                    case ParameterString.QTT:
                        IFlowSys.CurrentDispalyConfig.QTotalStatus.isShow = true;
                        break;
                    case ParameterString.CurVel:
                        IFlowSys.CurrentDispalyConfig.CurVelStatus.isShow = true;
                        break;
                    case ParameterString.EndVel:
                        IFlowSys.CurrentDispalyConfig.EndVelStatus.isShow = true;
                        break;
                    case ParameterString.CurDir:
                        IFlowSys.CurrentDispalyConfig.CurDirStatus.isShow = true;
                        break;
                    case ParameterString.EndDis:
                        IFlowSys.CurrentDispalyConfig.EndDisStatus.isShow = true;
                        break;
                    case ParameterString.QS:
                        IFlowSys.CurrentDispalyConfig.QStartStatus.isShow = true;
                        break;
                    case ParameterString.EndDepth:
                        IFlowSys.CurrentDispalyConfig.EndDepthStatus.isShow = true;
                        break;
                    case ParameterString.Latitude:
                        IFlowSys.CurrentDispalyConfig.LatitudeStatus.isShow = true;
                        break;
                    case ParameterString.CellSize:
                        IFlowSys.CurrentDispalyConfig.CellSizeStatus.isShow = true;
                        break;
                    case ParameterString.DirVboat:
                        IFlowSys.CurrentDispalyConfig.DirVboatStatus.isShow = true;
                        break;
                    case ParameterString.StartDis:
                        IFlowSys.CurrentDispalyConfig.StartDisStatus.isShow = true;
                        break;
                    case ParameterString.StartVel:
                        IFlowSys.CurrentDispalyConfig.StartVelStatus.isShow = true;
                        break;
                    case ParameterString.Distrack:
                        IFlowSys.CurrentDispalyConfig.DistrackStatus.isShow = true;
                        break;
                    case ParameterString.CurTime:
                        IFlowSys.CurrentDispalyConfig.CurTimeStatus.isShow = true;
                        break;
                    case ParameterString.EndArea:
                        IFlowSys.CurrentDispalyConfig.EndAreaStatus.isShow = true;
                        break;
                    case ParameterString.Heading:
                        IFlowSys.CurrentDispalyConfig.HeadingStatus.isShow = true;
                        break;
                    case ParameterString.BadPing:
                        IFlowSys.CurrentDispalyConfig.BadPingStatus.isShow = true;
                        break;
                    case ParameterString.BinsNum:
                        IFlowSys.CurrentDispalyConfig.BinsNumStatus.isShow = true;
                        break;
                    case ParameterString.Disline:
                        IFlowSys.CurrentDispalyConfig.DislineStatus.isShow = true;
                        break;
                    case ParameterString.Drtrack:
                        IFlowSys.CurrentDispalyConfig.DrtrackStatus.isShow = true;
                        break;
                    // QB sets QBottomStatus.
                    case ParameterString.QB:
                        IFlowSys.CurrentDispalyConfig.QBottomStatus.isShow = true;
                        break;
                    // Voltage is the only case that also changes the selected entry itself, not
                    // just a display flag.
                    case ParameterString.Voltage:
                        IFlowSys.CurrentDispalyConfig.VoltageStatus.isShow = true;
                        // The entry's Text is overwritten with the result of GetVoltageText, cast
                        // to string, each time the parameters are refreshed.
                        SelectedInfo[i].Text = (string)GetVoltageText();
                        break;
                    case ParameterString.PingNum:
                        IFlowSys.CurrentDispalyConfig.PingNumStatus.isShow = true;
                        break;
                    case ParameterString.SumArea:
                        IFlowSys.CurrentDispalyConfig.SumAreaStatus.isShow = true;
                        break;
                    case ParameterString.FuzzySpeed:
                        IFlowSys.CurrentDispalyConfig.FuzzySpeedStatus.isShow = true;
                        break;
                    case ParameterString.GroupBytes:
                        IFlowSys.CurrentDispalyConfig.GroupBytesStatus.isShow = true;
                        break;
                    case ParameterString.StartDepth:
                        IFlowSys.CurrentDispalyConfig.StartDepthStatus.isShow = true;
                        break;
                    // A name that matches no ParameterString constant is ignored, and its display
                    // flag stays as ParamStatusReset left it.
                    default:
                        break;
                }
            }

            // The save runs once, after the loop, so what is stored is the complete set of flags
            // for this selection rather than a partial state in the middle of the loop.
            IFlowSys.CurrentDispalyConfig.SaveParam();
            // The change handler is called directly with surveyLine.CurIflowInfo so the display
            // rebuilds from the updated flags right away, without waiting for the next change
            // event; it runs last so it sees every flag already set.
            SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
        }
    }
}
