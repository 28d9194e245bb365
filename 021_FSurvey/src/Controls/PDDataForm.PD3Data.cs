/*
 * Fills the PD3/PD10 data window's text boxes from one record of instrument output. UpdateDataEx
 * is the single entry point. When the window is visible, it queues the update onto the UI thread,
 * converts speeds and ranges into the task's current units, and shows Strings.None for values that
 * fail validity checks. PD10 depth fields are written only when the system type is 10.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    /// <summary>
    /// 专家3、10数据窗口
    /// </summary>
    public partial class PDDataForm : DockContent
    {
        /// <summary>
        /// Can be called from any thread. Calls made while the form is hidden are dropped, not
        /// queued, so a hidden window keeps its old values until the next call after it becomes
        /// visible.
        /// </summary>
        public void UpdateDataEx(string dataID, PD3_OutData pdData, PD10_OutData pd10Data)
        {
            if (Visible)
            {
                // BeginInvoke returns at once and runs the delegate later on the UI thread, so the
                // current unit settings are read when the delegate runs, not when UpdateDataEx was
                // called.
                BeginInvoke((EventHandler)(delegate
                {
                    txtPD3ID.Text = dataID;
                    // Each time part is zero-padded to two digits, e.g. hour 7 and minute 5 become
                    // "07" and "05".
                    txtPD3Time.Text = pdData.TOPHour.ToString("00") + "点" + pdData.TOPMin.ToString("00") + "点" +
                                      pdData.TOPSec.ToString("00") + "秒" + pdData.TOPHunSec.ToString("00");

                    // F3 rounds to three decimals, e.g. 1.23456 shows as 1.235; pitch, roll,
                    // temperature and heading are shown without unit conversion or validity
                    // checks.
                    txtPD3Pitch.Text = pdData.Pitch.ToString("F3");
                    txtPD3Roll.Text = pdData.Roll.ToString("F3");

                    txtPD3Temperature.Text = pdData.Temperature.ToString("F3");
                    // Each velocity is checked before conversion, so an invalid raw value never
                    // reaches ChangeSpeedUnit; valid results are shown to two decimals.
                    txtPD3BtmVelNorth.Text = FMath.IsValid(pdData.NorthVelBtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.NorthVelBtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    txtPD3BtmVelEast.Text = FMath.IsValid(pdData.EastVelBtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.EastVelBtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    txtPD3BtmVelUp.Text = FMath.IsValid(pdData.UpVelBtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.UpVelBtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    txtPD3WtmVelNorth.Text = FMath.IsValid(pdData.NorthVelWtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.NorthVelWtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    txtPD3WtmVelEast.Text = FMath.IsValid(pdData.EastVelWtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.EastVelWtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    txtPD3WtmVelUp.Text = FMath.IsValid(pdData.UpVelWtm)
                        ? iFlowUnit.ChangeSpeedUnit(pdData.UpVelWtm, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F2") : Strings.None;
                    // 距离为无效值或大于等于10E38的时候，显示空
                    txtPD3Depth1.Text = FMath.IsValid(pdData.Bm1RngBtm) && IsValid(pdData.Bm1RngBtm)
                        ? iFlowUnit.ChangeLengthUnit(pdData.Bm1RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F3") : Strings.None;
                    txtPD3Depth2.Text = FMath.IsValid(pdData.Bm2RngBtm) && IsValid(pdData.Bm2RngBtm)
                        ? iFlowUnit.ChangeLengthUnit(pdData.Bm2RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F3") : Strings.None;
                    txtPD3Depth3.Text = FMath.IsValid(pdData.Bm3RngBtm) && IsValid(pdData.Bm3RngBtm)
                        ? iFlowUnit.ChangeLengthUnit(pdData.Bm3RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F3") : Strings.None;
                    txtPD3Depth4.Text = FMath.IsValid(pdData.Bm4RngBtm) && IsValid(pdData.Bm4RngBtm)
                        ? iFlowUnit.ChangeLengthUnit(pdData.Bm4RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F3") : Strings.None;
                    // The average range goes through the same two checks and length conversion as
                    // the four beam ranges above.
                    txtPD3DepthAvg.Text = FMath.IsValid(pdData.AveRngBtm) && IsValid(pdData.AveRngBtm)
                        ? iFlowUnit.ChangeLengthUnit(pdData.AveRngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F3") : Strings.None;
                    txtPD3Heading.Text = pdData.Heading.ToString("F3");

                    // pd10Data is read only inside this branch, so for any other PDType its
                    // contents are ignored.
                    if (IFlowSys.PDType == 10)
                    {
                        // PD10 depth and its standard deviation are shown as received, without
                        // length-unit conversion.
                        txtPD10Depth.Text = FMath.IsValid(pd10Data.Depth) ? pd10Data.Depth.ToString("F3") : Strings.None;
                        txtPD10DepthStdDev.Text = FMath.IsValid(pd10Data.DepthStdDev)
                            ? pd10Data.DepthStdDev.ToString("F3")
                            : Strings.None;

                    }

                }));


            }
        }


    }
}
