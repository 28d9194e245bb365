/*
 * Copies one PD4 record, plus a PD5 record when the system's PD type is 5, into the owning form's
 * text boxes, converting speeds and lengths into the current task's display units. ShowData has an
 * event-handler signature and reads owner, pdData and pd5Data, so these must be set before it
 * runs. The three helpers share one pattern: reject a value that fails FMath.IsValid, otherwise
 * convert it with iFlowUnit and format it.
 */
using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.Controls;
using FCollector.Functions;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {

        private sealed partial class PDDataDisplay
        {
            /// <summary>
            /// Must be non-null before ShowData runs, since every output goes to its controls and
            /// FormatDepth calls its IsValid.
            /// </summary>
            internal PDDataForm owner;
            internal PD4_OutData pdData;
            /// <summary>
            /// Read only when IFlowSys.PDType is 5.
            /// </summary>
            internal PD5_OutData pd5Data;

            internal void ShowData(object sender, EventArgs e)
            {
                owner.txtPD4ID.Text = "";
                owner.txtPD4Bytes.Text = pdData.BytesNum.ToString();
                // Joins hour, minute, second and hundredths, in that order, into a single time
                // string.
                owner.txtPD4Time.Text = string.Concat(new string[]
                {
                    pdData.TOPHour.ToString(""),
                    "",
                    pdData.TOPMin.ToString(""),
                    "",
                    pdData.TOPSec.ToString(""),
                    "",
                    pdData.TOPHunSec.ToString("")
                });

                // Each velocity goes through FormatSpeed, so a reading that fails the validity
                // check gets the helper's fixed return value instead of a converted number.
                owner.txtPD4BtmVelNorth.Text = FormatSpeed(pdData.NorthVelBtm);
                owner.txtPD4BtmVelEast.Text = FormatSpeed(pdData.EastVelBtm);
                owner.txtPD4BtmVelUp.Text = FormatSpeed(pdData.UpVelBtm);
                owner.txtPD4EVelBtm.Text = FormatSpeed(pdData.EVelBtm);
                owner.txtPD4WtmVelNorth.Text = FormatSpeed(pdData.NorthVelWtm);
                owner.txtPD4WtmVelEast.Text = FormatSpeed(pdData.EastVelWtm);
                owner.txtPD4WtmVelUp.Text = FormatSpeed(pdData.UpVelWtm);
                owner.txtPD4EVelWtm.Text = FormatSpeed(pdData.EVelWtm);

                // Beam ranges use FormatDepth, which adds the owner's own validity check on top of
                // FMath's.
                owner.txtPD4Depth1.Text = FormatDepth(pdData.Bm1RngBtm);
                owner.txtPD4Depth2.Text = FormatDepth(pdData.Bm2RngBtm);
                owner.txtPD4Depth3.Text = FormatDepth(pdData.Bm3RngBtm);
                owner.txtPD4Depth4.Text = FormatDepth(pdData.Bm4RngBtm);

                owner.txtPD4RefLayStart.Text = FormatLength(pdData.RefLayStart, "");
                owner.txtPD4RefLayEnd.Text = FormatLength(pdData.RefLayEnd, "");

                // Unlike the velocities, speed of sound is converted with no validity check, and
                // temperature is shown without any unit conversion.
                double speedOfSound = iFlowUnit.ChangeSpeedUnit(pdData.SpeedOfSound, IFlowSys.IFowTask.CurUnit.Speedunit);
                owner.txtPD4SpeedOfSound.Text = speedOfSound.ToString("");
                owner.txtPD4Temperature.Text = pdData.Temperature.ToString("");

                // PD4 fields are always filled first; for any other PD type the PD5 boxes are not
                // touched and keep their earlier text.
                if (IFlowSys.PDType != 5)
                {
                    return;
                }

                // Depth is converted with no validity check, unlike the values passed to the
                // helpers.
                double depth = iFlowUnit.ChangeLengthUnit(pd5Data.Depth, IFlowSys.IFowTask.CurUnit.Lengthunit);
                owner.txtPD5Depth.Text = depth.ToString("");
                owner.txtPD5Salinity.Text = pd5Data.Salinity.ToString("");
                owner.txtPD5Pitch.Text = pd5Data.Pitch.ToString("");
                owner.txtPD5Roll.Text = pd5Data.Roll.ToString("");
                owner.txtPD5Heading.Text = pd5Data.Heading.ToString("");

                // These values go through the length conversion, not the speed conversion.
                owner.txtPD5DMGBtmVelNorth.Text = FormatLength(pd5Data.NorthDMGBtm, "");
                owner.txtPD5DMGBtmVelEast.Text = FormatLength(pd5Data.EastDMGBtm, "");
                owner.txtPD5DMGBtmVelUp.Text = FormatLength(pd5Data.UpDMGBtm, "");
                owner.txtPD5DMGEVelBtm.Text = FormatLength(pd5Data.ErrorDMGBtm, "");
                owner.txtPD5DMGWtmVelNorth.Text = FormatLength(pd5Data.NorthDMGRef, "");
                owner.txtPD5DMGWtmVelEast.Text = FormatLength(pd5Data.EastDMGRef, "");
                owner.txtPD5DMGWtmVelUp.Text = FormatLength(pd5Data.UpDMGRef, "");
                owner.txtPD5DMGEVelWtm.Text = FormatLength(pd5Data.ErrorDMGRef, "");
            }

            private static string FormatSpeed(float value)
            {
                if (!FMath.IsValid(value))
                {
                    return "";
                }
                // The unit is read at each call, so a change to the current unit shows up on the
                // next ShowData.
                double speed = iFlowUnit.ChangeSpeedUnit(value, IFlowSys.IFowTask.CurUnit.Speedunit);
                return speed.ToString("");
            }

            private static string FormatLength(float value, string format)
            {
                if (!FMath.IsValid(value))
                {
                    return "";
                }
                double length = iFlowUnit.ChangeLengthUnit(value, IFlowSys.IFowTask.CurUnit.Lengthunit);
                return length.ToString(format);
            }

            /// <summary>
            /// An instance method because it needs owner; the short-circuit means owner.IsValid is
            /// called only for values FMath.IsValid accepts.
            /// </summary>
            private string FormatDepth(float value)
            {
                if (!FMath.IsValid(value) || !owner.IsValid(value))
                {
                    return "";
                }
                double length = iFlowUnit.ChangeLengthUnit(value, IFlowSys.IFowTask.CurUnit.Lengthunit);
                return length.ToString("");
            }
        }
	}
}
