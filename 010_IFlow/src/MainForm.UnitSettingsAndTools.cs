using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FDeviceDriver.DataStruct;
using FProjectTask;
using FReport;
using FResult.Controls;
using FSurvey;
using FSurvey.Controls;
using FSurveyLib;
using IFlow.Properties;
using ParamManager;
using ResourceLibrary;
using ResourceLibrary.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static FCollector.DataStruct.IFlowSys;
using Globalsetting = FCollector.Functions.Globalsetting;

namespace IFlow
{
    public partial class MainForm : Form
    {
#if REPEAT_OF_FULLER_COPY // GetLastUnitSetting: the fuller copy in 045 MainForm.UnitSystem.cs is built
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetLastUnitSetting(int UnitLengthNum, int UnitAreaNum, int UnitSpeedNum, int UnitVelocityNum, int UnitFlowNum)
        {
            // Any negative code leaves every current unit as it is, not only the one that is
            // negative, so a single bad stored value keeps the whole previous set.
            if (UnitLengthNum < 0 || UnitAreaNum < 0 || UnitSpeedNum < 0 || UnitVelocityNum < 0 || UnitFlowNum < 0)
            {
                return;
            }
            // The stored codes are matched by number, not by name. Any code outside 0 to 4 falls
            // back to feet, and the other switches below fall back the same way.
            switch (UnitLengthNum)
            {
                case 1:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Feet;
                    break;
                case 3:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Meter;
                    break;
                case 0:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Chi;
                    break;
                case 4:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Miles;
                    break;
                case 2:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Kilometer;
                    break;
                default:
                    IFowTask.CurUnit.LenUnit = LengthUnit.Feet;
                    break;
            }
            switch (UnitAreaNum)
            {
                case 1:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.ft2;
                    break;
                case 3:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.m2;
                    break;
                case 4:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.acre;
                    break;
                case 2:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.km2;
                    break;
                case 0:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.in2;
                    break;
                default:
                    IFowTask.CurUnit.AreaUnit = AreaUnit.ft2;
                    break;
            }
            switch (UnitSpeedNum)
            {
                case 1:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.mi_h;
                    break;
                case 0:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.kn;
                    break;
                case 2:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.km_h;
                    break;
                case 3:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.m_s;
                    break;
                case 4:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.default_time;
                    break;
                default:
                    IFowTask.CurUnit.SpeedUnit = SpeedUnit.mi_h;
                    break;
            }
            switch (UnitVelocityNum)
            {
                case 1:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.ft_s;
                    break;
                case 3:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.mi_s;
                    break;
                case 0:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.ft_min;
                    break;
                case 4:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.workday_day;
                    break;
                case 2:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.m_s;
                    break;
                default:
                    IFowTask.CurUnit.VelocityUnit = VelocityUnit.ft_s;
                    break;
            }
            // Flow has only two choices: 1 means cubic metres, and every other value, including 0
            // and unknown codes, means cubic feet.
            if (UnitFlowNum == 1)
            {
                IFowTask.CurUnit.voulme = FlowUnit.m3;
            }
            else
            {
                IFowTask.CurUnit.voulme = FlowUnit.ft3;
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavingUnitSetInfos()
        {
            LastConfig lastConfig = new LastConfig(CommonFuncs.GetCurPath() + Resources.LastUI);
            // Each unit is saved as its enum's integer value, and GetLastUnitSetting reads it back
            // through fixed case numbers. The enum numbering and those case numbers must agree, or
            // a saved unit comes back as a different one.
            lastConfig.INIWriteValue(Resources.info, Resources.MeasureSys, ((int)IFowTask.Unittype).ToString());
            lastConfig.INIWriteValue(Resources.info, Resources.LengthUnit, ((int)IFowTask.CurUnit.Lengthunit).ToString());
            lastConfig.INIWriteValue(Resources.info, Resources.AreaUnit, ((int)IFowTask.CurUnit.Areaunit).ToString());
            lastConfig.INIWriteValue(Resources.info, Resources.SpeedUnit, ((int)IFowTask.CurUnit.Speedunit).ToString());
            lastConfig.INIWriteValue(Resources.info, Resources.VelocityUnit, ((int)IFowTask.CurUnit.Velocityunit).ToString());
            lastConfig.INIWriteValue(Resources.info, Resources.FlowUnit, ((int)IFowTask.CurUnit.Flowunit).ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GettingUnitSetInfos()
        {
            LastConfig config = new LastConfig(CommonFuncs.GetCurPath() + Resources.LastUI);
            if (!File.Exists(config.FilePath)) return; // first start: no units saved yet, the task keeps its own
            // Convert.ToInt32 turns a null string into 0 but throws on text that is not a number.
            // A hand-edited or damaged value here ends the load with an exception rather than a
            // fallback.
            int measureSys = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.MeasureSys));
            int unitLengthNum = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.LengthUnit));
            int unitSpeedNum = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.SpeedUnit));
            int unitVelocityNum = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.VelocityUnit));
            int unitAreaNum = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.AreaUnit));
            int unitFlowNum = Convert.ToInt32(config.LoadLastPara(null, Resources.info, Resources.FlowUnit));
            // The individual units are restored before the unit system is switched, so
            // SwitchingUnitSystem always runs on the restored units.
            GetLastUnitSetting(unitLengthNum, unitAreaNum, unitSpeedNum, unitVelocityNum, unitFlowNum);
            SwitchingUnitSystem(measureSys);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowH_Click(object sender, EventArgs e)
        {
            // Cancelling the warning leaves the stored program type and this window untouched.
            if (MessageBox.Show(Resources.ImportdataWarning, Resources.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The chosen program type is saved before the file and process checks. It stays
            // recorded even when the program is missing or already running and nothing is
            // launched.
            new LastConfig(CommonFuncs.GetCurPath() + Resources.LastUI).INIWriteValue(Resources.SoftInfo, Resources.SoftType, Resources.SoftTypeFlowH);
            string file = CommonFuncs.GetCurPath() + Resources.FlowHExe;
            if (!File.Exists(file))
            {
                return;
            }
            // Running processes are matched by the file name without ".exe". If a copy is already
            // running, this window stays open and no second copy starts.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(file)).Length >= 1)
            {
                return;
            }
            Process.Start(file);
            // This window closes only after a new process has been started.
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiVertical_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.ImportdataWarning, Resources.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Same steps as the FlowH switch, with the vertical program's type and file.
            new LastConfig(CommonFuncs.GetCurPath() + Resources.LastUI).INIWriteValue(Resources.SoftInfo, Resources.SoftType, Resources.SoftTypeVertical);
            string file = CommonFuncs.GetCurPath() + Resources.VerticalExe;
            if (!File.Exists(file))
            {
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(file)).Length >= 1)
            {
                return;
            }
            Process.Start(file);
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiPostProcessing_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.ImportdataWarning, Resources.Prompt, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Same steps as the FlowH switch, with the post-processing program's type and file.
            new LastConfig(CommonFuncs.GetCurPath() + Resources.LastUI).INIWriteValue(Resources.SoftInfo, Resources.SoftType, Resources.SoftTypePostProcessing);
            string file = CommonFuncs.GetCurPath() + Resources.PostProcessingExe;
            if (!File.Exists(file))
            {
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(file)).Length >= 1)
            {
                return;
            }
            Process.Start(file);
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiArea_Click(object sender, EventArgs e)
        {
            // 打开断面面积计算窗体
            AreaDataOutputForm areaDataOutputForm = new AreaDataOutputForm(surveyLine);
            // Opened without blocking, unlike the other settings windows here, so the main window
            // stays usable while it is open.
            areaDataOutputForm.StartPosition = FormStartPosition.CenterScreen;
            areaDataOutputForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmSUMOutput_Click(object sender, EventArgs e)
        {
            // A missing manager, a null data array and an empty array all give the same no-data
            // message, so nothing is exported from an empty survey.
            if (surveyManager == null)
            {
                MessageBox.Show(Resources.NoFlowData);
                return;
            }

            if (surveyManager.Lines == null)
            {
                MessageBox.Show(Resources.NoFlowData);
                return;
            }

            if (surveyManager.Lines.Length == 0)// 用来判断是否有流量测验数据
            {
                MessageBox.Show(Resources.NoFlowData);
                return;
            }


            FolderBrowserDialog sumsummary = new FolderBrowserDialog();
            // The dialog starts at the last export path, but the folder chosen here is not written
            // back to it.
            sumsummary.SelectedPath = Globalsetting.ExportSummaryLastPath;
            sumsummary.Description = Resources.SummaryFolderDescription;
            sumsummary.ShowNewFolderButton = true;

            if (sumsummary.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FReport.Functions.SumData sumData = new FReport.Functions.SumData();
                    // The report is written straight into the chosen folder. Any exception from
                    // the writer is reported as a failed export and does not reach the caller.
                    sumData.SaveSumDataFile(surveyManager.Lines, sumsummary.SelectedPath);
                    MessageBox.Show(Resources.ExportSucceeded);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Resources.ExportFailed);
                    string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                    string FullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    // The source text joins the namespace, the full type name and the method name
                    // with dots, for the error handler.
                    string soureInfo = className + "." + FullName + "." + methodName;
                    // The error is forwarded only when a handler is attached. Otherwise it is
                    // dropped after the failure message.
                    FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(soureInfo, ex);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiPD0Transfer_Click(object sender, EventArgs e)
        {
            // 数据互传配置
            IpPortSettings dataTrans = new IpPortSettings(IPAndPortType.PD0Transfer);
            dataTrans.StartPosition = FormStartPosition.CenterScreen;
            // Confirming the dialog turns the relay of received PD0 ensembles to that address on (036 ProtocolIFlow).
            IFlowSys.IsPD0Transfer = dataTrans.ShowDialog() == DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmBottomPositionDepth_Click(object sender, EventArgs e)
        {
            // The survey line is handed over as it is. This dialog blocks the main window until it
            // is closed.
            BottomPositionDepthForm bottomPositionDepthForm = new BottomPositionDepthForm(surveyLine);
            bottomPositionDepthForm.StartPosition = FormStartPosition.CenterScreen;
            bottomPositionDepthForm.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmShareCodeFile_Click(object sender, EventArgs e)
        {
            // A login is kept in userInfo for the life of this window, so the login dialog appears
            // only until the first successful login.
            if (userInfo != null)
            {
                ShareCodeFile shareCodeFile = new ShareCodeFile() { UserInfo = userInfo };
                shareCodeFile.StartPosition = FormStartPosition.CenterScreen;
                shareCodeFile.ShowDialog();
                return;
            }
            ShareCodeFileLogin shareCode = new ShareCodeFileLogin();
            shareCode.StartPosition = FormStartPosition.CenterScreen;
            // If the login is cancelled, userInfo stays null and the next click asks again.
            if (shareCode.ShowDialog() == DialogResult.OK)
            {
                ResourceLibrary.UserInfo.LoginResult loginResult = shareCode.LoginResult;
                // Only the id, name and token are kept from the login result. The token then goes
                // to every later share window.
                userInfo = new UserInfo
                {
                    UserId = loginResult.Data.UserId,
                    UserName = loginResult.Data.UserName,
                    Token = loginResult.Data.Token
                };
                ShareCodeFile shareCodeFile = new ShareCodeFile() { UserInfo = userInfo };
                shareCodeFile.StartPosition = FormStartPosition.CenterScreen;
                shareCodeFile.ShowDialog();
            }
        }
    }
}
