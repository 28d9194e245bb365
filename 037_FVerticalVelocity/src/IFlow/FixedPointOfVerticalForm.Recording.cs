/*
 * Starts recording a new survey line for a fixed-point vertical velocity measurement, and lists
 * the connected devices. The record handler first checks that a project is open, that the flow
 * device's analyzer is Free or Connected, and that no edge setup is already running. It then shows
 * the edge dialog, builds a unique line file name from the PD0 naming settings, and copies the
 * task's parameters, offsets and water levels into the survey line. The data handler is attached
 * only after that, and the toolbar switches into recording mode. The line is seeded with a first
 * vertical at the start edge, which is saved along with the line parameters.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using FVerticalVelocity;
using GMap.NET;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FDeviceDriver;
using FCollector.Properties;
using Collector;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {        
        private void tsbRecord_Click(object sender, EventArgs e)
        {
            // These buffers are cleared before any check, so they are emptied even when the method
            // returns early.
            depthList.Clear();
            quality.Clear();

            if (surveyManager == null)
            {
                MessageBox.Show(FVerticalVelocity.Properties.Resources.OpenProjectFirst);
                return;
            }

            // Any other analyzer state returns silently, with no message and no change to the UI.
            if (iflowDevice.DataAnalyzer.State != DeviceState.Free && iflowDevice.DataAnalyzer.State != DeviceState.Connected)
                return;

            // isSettingEdge blocks a second start while setup is in progress; once set, it is
            // cleared on each later return path and after a successful setup.
            if (isSettingEdge)
                return;

            tsbVerticalInfo.Enabled = false;
            tsbQuickConnect.Enabled = false;
            IFlowSys.SetEdgeFlag = 1;
            IFlowSys.sectionTip = true;
            isSettingEdge = true;

            if (new ParamManager.EdgeSet(surveyLine).ShowDialog() != DialogResult.OK)//设置起点安装偏角和仪器偏心
            {
                isSettingEdge = false;
                return;
            }

            // The project is created from the folder and file name of the current project path
            // when that folder does not exist.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(IFlowSys.CurProjectPath)))
                IFlowSys.IFowTask.CreateNewProject(System.IO.Path.GetDirectoryName(IFlowSys.CurProjectPath), System.IO.Path.GetFileName(IFlowSys.CurProjectPath));

            // The handler is detached here and attached again only after the file is created and
            // the parameters are copied, so no data reaches it during setup; if file creation
            // fails, it stays detached.
            iflowDevice.DataAnalyzer.Msg.GetNewData -= Msg_GetNewData1;

            if (surveyManager != null)
                surveyManager.CurrentLine = new FSurveyLine();
            pingIndex = 0;

            // The name is the prefix and spacer (if a prefix is set), a four-digit line number,
            // then the optional part marker, section name and date, each followed by the spacer,
            // and finally LeftStart or RightStart. For example, prefix "R", spacer "_", next
            // number 3, no other parts and a left start give "R_0003_LeftStart".
            string info = "";
            if (IFlowSys.IFowTask.PD0FileSet.Prefix != "")
                info = $"{IFlowSys.IFowTask.PD0FileSet.Prefix}{IFlowSys.IFowTask.PD0FileSet.Spancer}";

            // This stays 0 when the project has no lines, which gives the number "0000".
            int nextLineName = 0;
            if (surveyManager.Lines != null && surveyManager.Lines.Length > 0)
            {
                List<string> surveyLineNameList = surveyManager.Lines.Select(s => s.FileName).ToList();
                if (surveyLineNameList != null && surveyLineNameList.Count > 0)
                    nextLineName = FVerticalVelocity.FunctionClass.ToolFunctionClass.GetNextEnableLineNum(IFlowSys.IFowTask.PD0FileSet.Prefix, IFlowSys.IFowTask.PD0FileSet.Spancer, surveyLineNameList);
            }
            info = $"{info}{nextLineName.ToString("0000")}{IFlowSys.IFowTask.PD0FileSet.Spancer}";

            if (IFlowSys.IFowTask.PD0FileSet.UsePart)
                info = $"{info}断面首{IFlowSys.IFowTask.PD0FileSet.Spancer}";
            if (IFlowSys.IFowTask.PD0FileSet.SectionName != "")
                info = $"{info}{IFlowSys.IFowTask.PD0FileSet.SectionName}{IFlowSys.IFowTask.PD0FileSet.Spancer}";
            if (IFlowSys.IFowTask.PD0FileSet.DateFormat != "")
                info = $"{info}{DateTime.Now.ToString(IFlowSys.IFowTask.PD0FileSet.DateFormat)}{IFlowSys.IFowTask.PD0FileSet.Spancer}";
            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                info = info + "LeftStart";
            else
                info = info + "RightStart";

            // When the name is already taken, setup is abandoned and the guard flag is released.
            if (!surveyManager.CreateFile(info))
            {
                MessageBox.Show(FVerticalVelocity.Properties.Resources.SurveyLineNameExists);
                isSettingEdge = false;
                return;
            }

            // The current and backup parameter sets, GPS offsets and angles all start from the
            // same task values; each object comes from its own Clone call.
            surveyLine.CurParaSet = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
            surveyLine.BackPara = (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();

            surveyLine.CurGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            surveyLine.BackGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();

            surveyLine.CurEA = IFlowSys.IFowTask.EAAngle;
            surveyLine.BackEA = IFlowSys.IFowTask.EAAngle;
            // The water level index follows the start side. With Leftstart == 1, the start level
            // uses element 0 and the end level uses element 1; otherwise the two are swapped.
            surveyLine.StartWaterLevel = IFlowSys.curWaterLevel[IFlowSys.IFowTask.ParaSet.Leftstart == 1 ? 0 : 1];
            surveyLine.EndWaterLevel = IFlowSys.curWaterLevel[IFlowSys.IFowTask.ParaSet.Leftstart == 1 ? 1 : 0];

            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Recording;
            isSettingEdge = false;

            iflowDevice.DataAnalyzer.Msg.GetNewData += Msg_GetNewData1;

            tsbRecord.Enabled = false;
            tsmiRecord.Enabled = false;
            tsbStopSend.Enabled = true;
            tsmiStopSend.Enabled = true;
            tsbVertical.Enabled = true;
            tsmiVertical.Enabled = true;
            PlayBackButtonIsable(false);

            // The first vertical is the starting edge. It is number 1, its distance comes from
            // Dist[0], its coefficient from VerticalAlpha[0], both of its depths from
            // EdgeDepth[0], and its level is the start-side water level.
            VerticalData data = new VerticalData(true);

            if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
                data.Level = IFlowSys.curWaterLevel[0];
            else
                data.Level = IFlowSys.curWaterLevel[1];

            data.IP = IFlowSys.IFowTask.ParaSet.Dist[0];
            data.VerticalNum = 1;
            data.Coff = IFlowSys.VerticalAlpha[0];
            data.EdgeDepth = IFlowSys.EdgeDepth[0];
            data.Depth = IFlowSys.EdgeDepth[0];

            surveyLine.VerticalDataList.Add(data);

            // Both saves run after CreateFile has succeeded, so they are stored under the new
            // line's file name.
            IFlowSys.IFowTask.SaveLineParam(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, IFlowSys.IFowTask.Offset, IFlowSys.IFowTask.EAAngle);
            IFlowSys.IFowTask.SaveVertical(IFlowSys.CurProjectPath, IFlowSys.IFowTask.ParaSet, surveyLine.FileName, data);
        }

        /// <summary>
        /// Gives all six playback controls the same enabled state; recording passes false so
        /// playback cannot run during a live line.
        /// </summary>
        private void PlayBackButtonIsable(bool Isable)
        {
            if (Isable)
            {
                tsbToStart.Enabled = true;
                tsbToEnd.Enabled = true;
                tsbBackward.Enabled = true;
                tsbPlay.Enabled = true;
                tsbForward.Enabled = true;
                tsbDownList.Enabled = true;
            }
            else
            {
                tsbToStart.Enabled = false;
                tsbToEnd.Enabled = false;
                tsbBackward.Enabled = false;
                tsbPlay.Enabled = false;
                tsbForward.Enabled = false;
                tsbDownList.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a fixed-order list: software type, driver label, flow device port and baud,
        /// serial number and DSP version. Then, for each of GPS, MRU and sounder, it adds a label
        /// and three entries: a status, then either the port and baud or two empty strings. Every
        /// call therefore returns 18 entries.
        /// </summary>
        private List<string> GetDeviceInfoList()
        {
            List<string> deviceinfolist = new List<string>();
            deviceinfolist.Add(IFlowSys.SoftwareType.ToString());
            deviceinfolist.Add("测流驱动");
            deviceinfolist.Add("串口：COM" + iflowDevice.CommPort);
            deviceinfolist.Add(iflowDevice.Baudrate.ToString());

            deviceinfolist.Add(IFlowSys.SerialNum);
            deviceinfolist.Add(IFlowSys.DSPSoftVersion);

            deviceinfolist.Add("GPS");
            if (gnssDevice == null)
            {
                deviceinfolist.Add("未连接");
                deviceinfolist.Add("");
                deviceinfolist.Add("");
            }
            else
            {
                deviceinfolist.Add("已连接");
                deviceinfolist.Add("串口：COM" + gnssDevice.CommPort);
                deviceinfolist.Add(gnssDevice.Baudrate.ToString());

            }
            deviceinfolist.Add(IFlowSys.IFowTask.MRUSeting.DeviceType.ToString());
            if (mruDevice == null)
            {
                deviceinfolist.Add("未连接");
                deviceinfolist.Add("");
                deviceinfolist.Add("");
            }
            else
            {
                deviceinfolist.Add("已连接");
                deviceinfolist.Add("串口：COM" + mruDevice.CommPort);
                deviceinfolist.Add(mruDevice.Baudrate.ToString());
            }
            deviceinfolist.Add(IFlowSys.IFowTask.SounderSetting.DeviceType.ToString());
            if (sounderDevice == null)
            {
                deviceinfolist.Add("未连接");
                deviceinfolist.Add("");
                deviceinfolist.Add("");
            }
            else
            {
                deviceinfolist.Add("已连接");
                deviceinfolist.Add("串口：COM" + sounderDevice.CommPort);
                deviceinfolist.Add(sounderDevice.Baudrate.ToString());
            }
            return deviceinfolist;
        }
    }
}
