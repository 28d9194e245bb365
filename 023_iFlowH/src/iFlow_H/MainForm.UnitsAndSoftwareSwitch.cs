/*
 * Handles the main window's menu actions. It picks a unit system and saves unit settings to an ini
 * file in the startup folder, hands off to other executables and opens tool windows. Switching
 * units clears all three unit menu checks and then checks the one that matches the choice. The
 * three hand-off handlers follow one sequence: confirm, write a Unit_Type code to the ini, require
 * that the target file exists and is not already running, start it, then close this form. Pressure
 * calibration is only offered when a device is set and the survey is neither testing nor paused.
 */
using FCollector.DataStruct;
using FCollector.Functions;

using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solteRio.TestSet;

using solviRio;
using solviRio.SystemSet;

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace iFlow_H
{

    public partial class MainForm : System.Windows.Forms.Form
    {
        // 切换单位系统
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwitchingUnitSystem(int UnitTypeNum)
        {
            // A negative number returns before anything changes, so the unit state and the menu
            // checks stay as they were.
            if (UnitTypeNum < 0)
            {
                return;
            }

            // Clearing all three checks first means each non-negative call leaves exactly one unit
            // item checked.
            tsmUnitPublic.Checked = false;
            tsmiUnitCustom.Checked = false;
            tsmUnitEn.Checked = false;

            // The values 0 and 1, and any value above 3, select metric and check the public item.
            // For example, 7 falls to the default branch and gives Metric. Value 2 selects custom
            // and value 3 selects English.
            switch (UnitTypeNum)
            {
                case 0:
                    {
                        SetSystemUnitType(HUnitType.Metric);
                        tsmUnitPublic.Checked = true;
                        break;
                    }

                case 1:
                    {
                        SetSystemUnitType(HUnitType.Metric);
                        tsmUnitPublic.Checked = true;
                        break;
                    }

                case 2:
                    {
                        // The custom choice changes only the task's unit type; the system unit
                        // type is left as it was.
                        SetTaskUnitType(IFlowSys.IFowTask, UnitType.Custom);
                        tsmiUnitCustom.Checked = true;
                        break;
                    }

                case 3:
                    {
                        SetSystemUnitType(HUnitType.English);
                        tsmUnitEn.Checked = true;
                        break;
                    }

                default:
                    {
                        SetSystemUnitType(HUnitType.Metric);
                        tsmUnitPublic.Checked = true;
                        break;
                    }
            }
        }

        // 保存单位配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavingUnitSetInfos()
        {
            // The path is the startup folder joined with "/" and a fixed file name, and every
            // handler in this file uses the same file.
            LastConfig lastConfig = new LastConfig(Application.StartupPath + "/汉衡流量单位设置文件.ini");
            // Each value is written as its integer converted to text, so whatever reads this
            // section must parse integers. The unit values come from iHFlowSys.CurUnit.
            lastConfig.WriteStr("SetUnitInfo", "UnitType", Convert.ToInt32(GetSystemUnitType()).ToString());
            lastConfig.WriteStr("SetUnitInfo", "publicUnitFlow", Convert.ToInt32(GetLengthUnit(iHFlowSys.CurUnit)).ToString());
            lastConfig.WriteStr("SetUnitInfo", "publicUnitVelocity", Convert.ToInt32(GetAreaUnit(iHFlowSys.CurUnit)).ToString());
            lastConfig.WriteStr("SetUnitInfo", "publicUnitPressure", Convert.ToInt32(GetSpeedUnit(iHFlowSys.CurUnit)).ToString());
            lastConfig.WriteStr("SetUnitInfo", "publicUnitTemp", Convert.ToInt32(GetVelocityUnit(iHFlowSys.CurUnit)).ToString());
            lastConfig.WriteStr("SetUnitInfo", "customUnitFlow", Convert.ToInt32(GetFlowUnit(iHFlowSys.CurUnit)).ToString());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowSoftware_Click(object sender, EventArgs e)
        {
            if (ShowMessageWithOptions(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The code "3" is written under the key Unit_Type, not UnitType, before the file
            // checks. The setting is therefore kept even when the launch is skipped.
            new LastConfig(Application.StartupPath + "/汉衡流量单位设置文件.ini").WriteStr("SetUnitInfo", "Unit_Type", "3");
            string exePath = Application.StartupPath + GetResourceString(3218);
            if (!File.Exists(exePath))
            {
                return;
            }
            // Running processes are matched by the target's file name without its extension. If
            // any instance is found, the handler returns and this form stays open.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).Length >= 1)
            {
                return;
            }
            Process.Start(exePath);
            // This form closes only after Process.Start has returned.
            Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiVertical_Click(object sender, EventArgs e)
        {
            if (ShowMessageWithOptions(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // This handler follows the same sequence as the one above but writes the code "2".
            new LastConfig(Application.StartupPath + "/汉衡流量单位设置文件.ini").WriteStr("SetUnitInfo", "Unit_Type", "2");
            string exePath = Application.StartupPath + GetResourceString(3248);
            if (!File.Exists(exePath))
            {
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).Length >= 1)
            {
                return;
            }
            Process.Start(exePath);
            Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiPostProcessing_Click(object sender, EventArgs e)
        {
            if (ShowMessageWithOptions(GetTransferText(), GetTipsText(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // This handler follows the same sequence again and writes the code "21".
            new LastConfig(Application.StartupPath + "/汉衡流量单位设置文件.ini").WriteStr("SetUnitInfo", "Unit_Type", "21");
            string exePath = Application.StartupPath + GetResourceString(3286);
            if (!File.Exists(exePath))
            {
                return;
            }
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).Length >= 1)
            {
                return;
            }
            Process.Start(exePath);
            Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiDataOutput_Click(object sender, EventArgs e)
        {
            DataProcessingForm dataOutputForm = new DataProcessingForm
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            // The dialog is modal and its result is discarded, so nothing here depends on how it
            // closes.
            _ = dataOutputForm.ShowDialog();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiAreaCaculate_Click(object sender, EventArgs e)
        {
            // The line data is reloaded and the interface refreshed only when the area dialog
            // returns OK. Loading comes before refreshing so the refresh shows the updated
            // surveyLine.
            if (new AreaSetupForm(surveyLine, 3).ShowDialog() == DialogResult.OK)
            {
                LoadLineFlowData(surveyLine);
                RefreshLineInterface(surveyLine);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            CalibrationForm verticalLiquidZeroForm = new CalibrationForm
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            // The form is shown modeless, so the main window stays usable, and each click opens a
            // new instance.
            verticalLiquidZeroForm.Show();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmPressure_Click(object sender, System.EventArgs e)
        {
            // Calibration needs a connected device, so without one only a message is shown.
            if (adcpDevice == null)
            {
                ShowMessage(GetPleaseSetComText());
                return;
            }
            // The testing and paused states each show the same message and return, so calibration
            // cannot run during an unfinished survey.
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.TESTING)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }
            if (GetSurveyStatus(IFlowSys.IFowTask) == SurveyStatusType.PAUSE)
            {
                ShowMessage(GetWorkingNotOperateText());
                return;
            }
            // Setting Owner ties the modal dialog to this window.
            new PressureCalibrationForm(adcpDevice)
            {
                Owner = this
            }.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiExcelMerge_Click(object sender, EventArgs e)
        {
            // Each click opens a new modeless window.
            new MergeExcel().Show();
        }
        // 叠加流速
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiSpeedMixed_Click(object sender, EventArgs e)
        {
            new SpeedMixed().Show();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only if it was
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class is always called, whether or not this form disposed anything itself.
            base.Dispose(disposing);
        }
    }
}
