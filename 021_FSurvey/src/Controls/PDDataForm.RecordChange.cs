/*
 * Fills the PD data panel with the fields of one incoming record, choosing the layout by the
 * global output type IFlowSys.PDType. Types 3 and 10 share one set of text boxes, as do types 4
 * and 5. Type 22 has its own set, and types 6, 8, 9, 21 and 23 are shown as raw text in a rich
 * text box. Each branch casts the record on the calling thread, then writes all its boxes inside
 * one Invoke, reading the speed and length units from IFlowSys.IFowTask.CurUnit at that moment.
 * Any other type, or a null record, leaves the panel as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using System.Windows.Forms.DataVisualization.Charting;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {
        /// <summary>
        /// Handles a new current record. The record's runtime type must match IFlowSys.PDType, or the
        /// casts below throw InvalidCastException. This may be called off the UI thread, so every
        /// control update goes through Invoke. Invoke is synchronous, so the caller waits until the
        /// panel has been updated.
        /// </summary>
        public void SurveyLine_OnCurIflowInfoChange(object record)
        {
            if (record == null)
            {
                return;
            }

            #region pd3
            // Type 10 is handled here because its record is assigned to a PD3_OutData variable
            // below. The shared PD3 boxes are filled the same way, and only the two PD10 boxes are
            // extra.
            if (IFlowSys.PDType == 3 || IFlowSys.PDType == 10)
            {
                // Both variables start as fresh objects, so the lambda can capture them as
                // assigned. For type 3, pd10 keeps this empty object, and its boxes are written
                // only under the type-10 test inside the lambda.
                PD3_OutData pd3 = new PD3_OutData();
                PD10_OutData pd10 = new PD10_OutData();
                // The ID box shows the type number in hex: type 3 gives "0x03", and type 10
                // switches it to "0x0A".
                string dataID = "0x03";
                if (IFlowSys.PDType == 3)
                {
                    pd3 = (PD3_OutData)record;
                }
                else
                {
                    pd10 = (PD10_OutData)record;
                    // The same record is read through pd3 for the shared fields and through pd10
                    // for Depth and DepthStdDev.
                    pd3 = pd10;
                    dataID = "0x0A";
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    txtPD3ID.Text = dataID;
                    // Temperature, pitch, roll and heading are shown as stored, to four decimals,
                    // with no validity check or unit conversion.
                    txtPD3Temperature.Text = pd3.Temperature.ToString("f4");
                    // Time parts are not zero-padded. For example, 9:05:03 and 7 hundredths shows
                    // as "9:5:3:7".
                    txtPD3Time.Text = pd3.TOPHour
                        + ":" + pd3.TOPMin + ":" + pd3.TOPSec + ":" + pd3.TOPHunSec;
                    txtPD3Pitch.Text = pd3.Pitch.ToString("f4");
                    txtPD3Roll.Text = pd3.Roll.ToString("f4");
                    // Velocities are converted to the chosen speed unit. An invalid value shows
                    // "NaN" instead.
                    txtPD3BtmVelNorth.Text = FMath.IsValid(pd3.NorthVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd3.NorthVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    // Each component is checked and converted on its own, so one invalid component
                    // shows "NaN" while the others still show numbers. For example, if the
                    // conversion returns 1.23456, "F4" prints "1.2346", with the decimal separator
                    // of the current culture.
                    txtPD3BtmVelEast.Text = FMath.IsValid(pd3.EastVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd3.EastVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD3BtmVelUp.Text = FMath.IsValid(pd3.UpVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd3.UpVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    // The Wtm boxes follow the same pattern as the Btm boxes, using the ...Wtm
                    // fields of the record.
                    txtPD3WtmVelNorth.Text = FMath.IsValid(pd3.NorthVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd3.NorthVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD3WtmVelEast.Text = FMath.IsValid(pd3.EastVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd3.EastVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD3WtmVelUp.Text = FMath.IsValid(pd3.UpVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd3.UpVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    // A depth is shown only if it passes both the record's own check and this
                    // form's IsValid. Otherwise it shows "NaN". Lengths are converted to the chosen
                    // length unit.
                    txtPD3Depth1.Text = FMath.IsValid(pd3.Bm1RngBtm) && IsValid(pd3.Bm1RngBtm) ? iFlowUnit.ChangeLengthUnit(pd3.Bm1RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    // A range that fails either check is replaced by "NaN" before any conversion
                    // is attempted. "F2" keeps two decimals, so 12.3456 after conversion shows
                    // "12.35".
                    txtPD3Depth2.Text = FMath.IsValid(pd3.Bm2RngBtm) && IsValid(pd3.Bm2RngBtm) ? iFlowUnit.ChangeLengthUnit(pd3.Bm2RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD3Depth3.Text = FMath.IsValid(pd3.Bm3RngBtm) && IsValid(pd3.Bm3RngBtm) ? iFlowUnit.ChangeLengthUnit(pd3.Bm3RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD3Depth4.Text = FMath.IsValid(pd3.Bm4RngBtm) && IsValid(pd3.Bm4RngBtm) ? iFlowUnit.ChangeLengthUnit(pd3.Bm4RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    // The average range gets the same double check as the four beams, so it can
                    // show "NaN" even when some beams show numbers.
                    txtPD3DepthAvg.Text = FMath.IsValid(pd3.AveRngBtm) && IsValid(pd3.AveRngBtm) ? iFlowUnit.ChangeLengthUnit(pd3.AveRngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD3Heading.Text = pd3.Heading.ToString("f4");
                    // PDType is read again here, on the UI thread, when the lambda runs. Only for
                    // type 10 do the two PD10 boxes change; for type 3 they keep whatever they
                    // last showed.
                    if (IFlowSys.PDType == 10)
                    {
                        // Depth and DepthStdDev are checked with FMath.IsValid only. They are
                        // shown as stored, without the length unit conversion used for the beam
                        // ranges.
                        txtPD10Depth.Text = FMath.IsValid(pd10.Depth) ? pd10.Depth.ToString("F2") : "NaN";
                        txtPD10DepthStdDev.Text = FMath.IsValid(pd10.DepthStdDev) ? pd10.DepthStdDev.ToString("F2") : "NaN";
                    }
                }));
                // Because Invoke waits, returning here means the panel already holds this record.
                return;
            } 
            #endregion

            #region pd4
            // Type 5 records are assigned to a PD4_OutData variable, so the PD4 boxes serve both
            // types and the PD5 boxes are added on top.
            if (IFlowSys.PDType == 4 || IFlowSys.PDType == 5)
            {
                // As in the PD3 branch, pd5 stays an empty object for type 4, and its boxes are
                // written only under the type-5 test.
                PD4_OutData pd4 = new PD4_OutData();
                PD5_OutData pd5 = new PD5_OutData();
                if (IFlowSys.PDType == 4)
                {
                    pd4 = (PD4_OutData)record;
                }
                else
                {
                    pd5 = (PD5_OutData)record;
                    pd4 = pd5;
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    // The ID is a fixed string here, so type 5 also shows "0x04".
                    txtPD4ID.Text = "0x04";
                    // The byte count is printed as a plain integer, with no unit or check.
                    txtPD4Bytes.Text = pd4.BytesNum.ToString();
                    txtPD4Temperature.Text = pd4.Temperature.ToString("f4");
                    // The time uses the same unpadded hour:min:sec:hundredths layout as the PD3
                    // branch.
                    txtPD4Time.Text = pd4.TOPHour
                        + ":" + pd4.TOPMin + ":" + pd4.TOPSec + ":" + pd4.TOPHunSec;
                    txtPD4BtmVelNorth.Text = FMath.IsValid(pd4.NorthVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd4.NorthVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4BtmVelEast.Text = FMath.IsValid(pd4.EastVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd4.EastVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4BtmVelUp.Text = FMath.IsValid(pd4.UpVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd4.UpVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    // EVelBtm and EVelWtm go through the same check and speed conversion as the
                    // three components beside them.
                    txtPD4EVelBtm.Text = FMath.IsValid(pd4.EVelBtm) ? iFlowUnit.ChangeSpeedUnit(pd4.EVelBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4WtmVelNorth.Text = FMath.IsValid(pd4.NorthVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd4.NorthVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4WtmVelEast.Text = FMath.IsValid(pd4.EastVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd4.EastVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4WtmVelUp.Text = FMath.IsValid(pd4.UpVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd4.UpVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4EVelWtm.Text = FMath.IsValid(pd4.EVelWtm) ? iFlowUnit.ChangeSpeedUnit(pd4.EVelWtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD4Depth1.Text = FMath.IsValid(pd4.Bm1RngBtm) && IsValid(pd4.Bm1RngBtm) ? iFlowUnit.ChangeLengthUnit(pd4.Bm1RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD4Depth2.Text = FMath.IsValid(pd4.Bm2RngBtm) && IsValid(pd4.Bm2RngBtm) ? iFlowUnit.ChangeLengthUnit(pd4.Bm2RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD4Depth3.Text = FMath.IsValid(pd4.Bm3RngBtm) && IsValid(pd4.Bm3RngBtm) ? iFlowUnit.ChangeLengthUnit(pd4.Bm3RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD4Depth4.Text = FMath.IsValid(pd4.Bm4RngBtm) && IsValid(pd4.Bm4RngBtm) ? iFlowUnit.ChangeLengthUnit(pd4.Bm4RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    // The reference layer bounds are lengths but print with one decimal, not two
                    // like the beam ranges, and they skip the form's own IsValid check.
                    txtPD4RefLayStart.Text = FMath.IsValid(pd4.RefLayStart) ? iFlowUnit.ChangeLengthUnit(pd4.RefLayStart, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1") : "NaN";
                    txtPD4RefLayEnd.Text = FMath.IsValid(pd4.RefLayEnd) ? iFlowUnit.ChangeLengthUnit(pd4.RefLayEnd, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F1") : "NaN";
                    // Speed of sound is not checked for validity and is always converted with the
                    // speed unit.
                    txtPD4SpeedOfSound.Text = iFlowUnit.ChangeSpeedUnit(pd4.SpeedOfSound, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F1");
                    if (IFlowSys.PDType == 5)
                    {
                        // Heading, pitch, roll, salinity and depth are shown as stored with four
                        // decimals. Unlike the PD10 depth, pd5.Depth has no validity check.
                        txtPD5Heading.Text = pd5.Heading.ToString("f4");
                        txtPD5Pitch.Text = pd5.Pitch.ToString("f4");
                        txtPD5Roll.Text = pd5.Roll.ToString("f4");
                        txtPD5Salinity.Text = pd5.Salinity.ToString("f4");
                        txtPD5Depth.Text = pd5.Depth.ToString("f4");
                        // The DMG boxes follow the velocity pattern. The Btm boxes take the
                        // ...DMGBtm fields, the Wtm boxes take the ...DMGRef fields, and the error
                        // terms are also converted with the speed unit.
                        txtPD5DMGBtmVelNorth.Text = FMath.IsValid(pd5.NorthDMGBtm) ? iFlowUnit.ChangeSpeedUnit(pd5.NorthDMGBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGBtmVelEast.Text = FMath.IsValid(pd5.EastDMGBtm) ? iFlowUnit.ChangeSpeedUnit(pd5.EastDMGBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGBtmVelUp.Text = FMath.IsValid(pd5.UpDMGBtm) ? iFlowUnit.ChangeSpeedUnit(pd5.UpDMGBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGEVelBtm.Text = FMath.IsValid(pd5.ErrorDMGBtm) ? iFlowUnit.ChangeSpeedUnit(pd5.ErrorDMGBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelNorth.Text = FMath.IsValid(pd5.NorthDMGRef) ? iFlowUnit.ChangeSpeedUnit(pd5.NorthDMGRef, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelEast.Text = FMath.IsValid(pd5.EastDMGRef) ? iFlowUnit.ChangeSpeedUnit(pd5.EastDMGRef, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelUp.Text = FMath.IsValid(pd5.UpDMGRef) ? iFlowUnit.ChangeSpeedUnit(pd5.UpDMGRef, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                        txtPD5DMGEVelWtm.Text = FMath.IsValid(pd5.ErrorDMGRef) ? iFlowUnit.ChangeSpeedUnit(pd5.ErrorDMGRef, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    }
                }));
                return;
            }
            #endregion          

            #region pd22
            if (IFlowSys.PDType == 22)
            {
                PD22_OutData pd22 = new PD22_OutData();
                // The cast throws if the record is not a PD22_OutData, and the object created just
                // above is replaced.
                pd22 = (PD22_OutData)record;
                this.Invoke(new MethodInvoker(() =>
                {
                    // 0x16 is 22 in hex, the type number of this branch.
                    txtPD22ID.Text = "0x16";
                    txtPD22EnsCount.Text = pd22.EnsembleCount.ToString();
                    // A zero year, month or day is treated as no time and shows "NaN". This also
                    // keeps those zeros out of the DateTime constructor, where they would throw.
                    if (pd22.TOPYear == 0 || pd22.TOPMonth == 0 || pd22.TOPDay == 0)
                    {
                        txtPD22Time.Text = "NaN";
                    }
                    else
                    {
                        // The stored year is added to 2000. Other out-of-range parts, such as a
                        // month above 12 or an hour of 24, make the constructor throw
                        // ArgumentOutOfRangeException. Invoke passes that exception back to the
                        // caller, and the remaining boxes are not updated.
                        DateTime time = new DateTime(pd22.TOPYear + 2000, pd22.TOPMonth, pd22.TOPDay, pd22.TOPHour, pd22.TOPMin, pd22.TOPSec);
                        // No milliseconds are given to the constructor, so the ".fff" part always
                        // prints "000".
                        txtPD22Time.Text = time.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    // The Beam and Earth velocity groups each get four values, the fourth being
                    // the error velocity, all checked and converted alike.
                    txtPD22BeamVelNorth.Text = FMath.IsValid(pd22.NorthVelBeam) ? iFlowUnit.ChangeSpeedUnit(pd22.NorthVelBeam, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22BeamVelEast.Text = FMath.IsValid(pd22.EastVelBeam) ? iFlowUnit.ChangeSpeedUnit(pd22.EastVelBeam, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22BeamVelUp.Text = FMath.IsValid(pd22.UpVelBeam) ? iFlowUnit.ChangeSpeedUnit(pd22.UpVelBeam, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22BeamEVel.Text = FMath.IsValid(pd22.ErrVelBeam) ? iFlowUnit.ChangeSpeedUnit(pd22.ErrVelBeam, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22EarthVelNorth.Text = FMath.IsValid(pd22.NorthVelEarth) ? iFlowUnit.ChangeSpeedUnit(pd22.NorthVelEarth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22EarthVelEast.Text = FMath.IsValid(pd22.EastVelEarth) ? iFlowUnit.ChangeSpeedUnit(pd22.EastVelEarth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22EarthVelUp.Text = FMath.IsValid(pd22.UpVelEarth) ? iFlowUnit.ChangeSpeedUnit(pd22.UpVelEarth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22EarthEVel.Text = FMath.IsValid(pd22.ErrVelEarth) ? iFlowUnit.ChangeSpeedUnit(pd22.ErrVelEarth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    // EarthVel is a checked and converted speed, while EarthDir beside it is
                    // printed raw to four decimals with no check.
                    txtPD22EarthVel.Text = FMath.IsValid(pd22.EarthVel) ? iFlowUnit.ChangeSpeedUnit(pd22.EarthVel, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F4") : "NaN";
                    txtPD22EarthDir.Text = pd22.EarthDir.ToString("f4");
                    txtPD22Depth1.Text = FMath.IsValid(pd22.Bm1RngBtm) && IsValid(pd22.Bm1RngBtm) ? iFlowUnit.ChangeLengthUnit(pd22.Bm1RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD22Depth2.Text = FMath.IsValid(pd22.Bm2RngBtm) && IsValid(pd22.Bm2RngBtm) ? iFlowUnit.ChangeLengthUnit(pd22.Bm2RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD22Depth3.Text = FMath.IsValid(pd22.Bm3RngBtm) && IsValid(pd22.Bm3RngBtm) ? iFlowUnit.ChangeLengthUnit(pd22.Bm3RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    txtPD22Depth4.Text = FMath.IsValid(pd22.Bm4RngBtm) && IsValid(pd22.Bm4RngBtm) ? iFlowUnit.ChangeLengthUnit(pd22.Bm4RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F2") : "NaN";
                    // Speed of sound and pressure depth are converted without a validity check, so
                    // the "NaN" fallback used for the other fields does not apply to them.
                    txtPD22SpeedOfSound.Text = iFlowUnit.ChangeSpeedUnit(pd22.SpeedOfSound, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F1");
                    txtPD22PressDepth.Text = iFlowUnit.ChangeLengthUnit(pd22.PressDepth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("f2");
                    // Salinity, temperature, pitch, roll and heading print as stored with four
                    // decimals, as in the other branches.
                    txtPD22Salinity.Text = pd22.Salinity.ToString("f4");
                    txtPD22Temperature.Text = pd22.Temperature.ToString("f4");
                    txtPD22Pitch.Text = pd22.Pitch.ToString("f4");
                    txtPD22Roll.Text = pd22.Roll.ToString("f4");
                    txtPD22Heading.Text = pd22.Heading.ToString("f4");
                }));
                return;
            }
            #endregion

            #region raw text
            // These types are not parsed into fields. The record's ToString output is shown as
            // text under a one-line header.
            if (IFlowSys.PDType == 6 || IFlowSys.PDType == 8 || IFlowSys.PDType == 9
                || IFlowSys.PDType == 21 || IFlowSys.PDType == 23)
            {
                string temdat = "";
                temdat = record.ToString();
                // An empty text returns before Invoke, so the box keeps the previous record's
                // text.
                if (string.IsNullOrEmpty(temdat))
                {
                    return;
                }
                // For PDType 8 the header is "PD8", and length is 3.
                string showpdtext = "PD" + IFlowSys.PDType.ToString();
                // The length is taken before the line break is added, so the selection set below
                // covers the header only.
                int length = showpdtext.Length;
                showpdtext = showpdtext + "\r\n";
                showpdtext = showpdtext + temdat;
                this.Invoke(new MethodInvoker(() =>
                {
                    // The box is emptied before the new text is set, so no text from the previous
                    // record remains.
                    rtPDData.Text = "";
                    rtPDData.Clear();
                    rtPDData.Text = showpdtext;
                    // The selection starts at 0 and spans length characters, so with "PD8" it
                    // marks the three header characters.
                    rtPDData.SelectionStart = 0;
                    rtPDData.SelectionLength = length;
                    rtPDData.Font = new Font(rtPDData.Font, FontStyle.Bold);
                }));
            }
            #endregion
        }
    }
}
