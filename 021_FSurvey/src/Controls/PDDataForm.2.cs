using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FCollector.DataStruct;
using System.Windows.Forms.DataVisualization.Charting;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {
        /// <summary>
        /// Handles a new current record. arg1's runtime type must match IFlowSys.PDType, or the
        /// casts below throw InvalidCastException. This may be called off the UI thread, so every
        /// control update goes through Invoke. Invoke is synchronous, so the caller waits until the
        /// panel has been updated.
        /// </summary>
        public void SurveyLine_OnCurIflowInfoChange(object arg1)
        {
            // A null record changes nothing, so the panel keeps showing the previous values.
            if (arg1 == null)
            {
                return;
            }

            #region pd3
            if (IFlowSys.PDType == 3 || IFlowSys.PDType == 10)
            {
                // Both variables start as fresh instances, so the lambda always captures non-null
                // objects. Only the one that matches PDType is ever read.
                PD3_OutData pd3 = new PD3_OutData();
                PD10_OutData pd10 = new PD10_OutData();
                // This ID label is fixed per format and is not read from the record.
                string dataID = "0x03";
                if (IFlowSys.PDType == 3)
                {
                    pd3 = (PD3_OutData)arg1;
                }
                else
                {
                    pd10 = (PD10_OutData)arg1;
                    // PD10 records are shown through their PD3 form, so the fields the two share
                    // go through one code path. Only the extra PD10 fields are read from pd10
                    // below.
                    pd3 = (PD3_OutData)pd10;
                    dataID = "0x0A";
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    txtPD3ID.Text = dataID;
                    txtPD3Temperature.Text = pd3.Temperature.ToString("f4");
                    // Time parts are not zero-padded. For example, 9:05:03 with 7 ms shows as
                    // "9:5:3:7".
                    txtPD3Time.Text = pd3.Time.Year + "-" + pd3.Time.Month + "-" + pd3.Time.Day + " " + pd3.Time.Hour
                        + ":" + pd3.Time.Minute + ":" + pd3.Time.Second + ":" + pd3.Time.Millisecond;
                    txtPD3Pitch.Text = pd3.Pitch.ToString("f4");
                    txtPD3Roll.Text = pd3.Roll.ToString("f4");
                    // Velocities are divided by VelTimes to convert them to the chosen unit. With
                    // VelTimes 1000, a raw 1234 shows as "1.2340". An invalid value shows "NaN"
                    // instead.
                    txtPD3BtmVelNorth.Text = pd3.IsBtmTrackValid(pd3.NorthVelBtm) ? (pd3.NorthVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD3BtmVelEast.Text = pd3.IsBtmTrackValid(pd3.EastVelBtm) ? (pd3.EastVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD3BtmVelUp.Text = pd3.IsBtmTrackValid(pd3.UpVelBtm) ? (pd3.UpVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD3WtmVelNorth.Text = pd3.IsBtmTrackValid(pd3.NorthVelWtm) ? (pd3.NorthVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD3WtmVelEast.Text = pd3.IsBtmTrackValid(pd3.EastVelWtm) ? (pd3.EastVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD3WtmVelUp.Text = pd3.IsBtmTrackValid(pd3.UpVelWtm) ? (pd3.UpVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    // A depth is shown only if it passes both the record's own check and this
                    // form's IsValid. Otherwise it shows "NaN". Length conversion goes through
                    // DataConvert rather than a plain division.
                    txtPD3Depth1.Text = pd3.IsDepthValid(pd3.Bm1RngBtm) && IsValid(pd3.Bm1RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd3.Bm1RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD3Depth2.Text = pd3.IsDepthValid(pd3.Bm2RngBtm) && IsValid(pd3.Bm2RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd3.Bm2RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD3Depth3.Text = pd3.IsDepthValid(pd3.Bm3RngBtm) && IsValid(pd3.Bm3RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd3.Bm3RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD3Depth4.Text = pd3.IsDepthValid(pd3.Bm4RngBtm) && IsValid(pd3.Bm4RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd3.Bm4RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD3DepthAvg.Text = pd3.IsDepthValid(pd3.AveRngBtm) && IsValid(pd3.AveRngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd3.AveRngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD3Heading.Text = pd3.Heading.ToString("f4");
                    // Re-checked inside the lambda because this same block serves both PD3 and
                    // PD10.
                    if (IFlowSys.PDType == 10)
                    {
                        txtPD10Depth.Text = pd10.IsEstimatedDepthValid(pd10.EstimatedDepth) ? pd10.EstimatedDepth.ToString("F2") : "NaN";
                        txtPD10DepthStdDev.Text = pd10.IsEstimatedDepthValid(pd10.StandardDeviationDepth) ? pd10.StandardDeviationDepth.ToString("F2") : "NaN";
                    }
                }));
                // Each format branch returns, so only one layout is filled per record. An unknown
                // PDType falls through every branch and changes nothing.
                return;
            } 
            #endregion

            #region pd4
            // PD5 records are shown through their PD4 form, in the same way as PD10 is shown
            // through PD3.
            if (IFlowSys.PDType == 4 || IFlowSys.PDType == 5)
            {
                PD4_OutData pd4 = new PD4_OutData();
                PD5_OutData pd5 = new PD5_OutData();
                if (IFlowSys.PDType == 4)
                {
                    pd4 = (PD4_OutData)arg1;
                }
                else
                {
                    pd5 = (PD5_OutData)arg1;
                    pd4 = (PD4_OutData)pd5;
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    // PD5 records also display ID "0x04", because the ID is fixed here and not
                    // taken from pd5.
                    txtPD4ID.Text = "0x04";
                    txtPD4Bytes.Text = pd4.BytesNum.ToString();
                    txtPD4Temperature.Text = pd4.Temperature.ToString("f4");
                    txtPD4Time.Text = pd4.Time.Year + "-" + pd4.Time.Month + "-" + pd4.Time.Day + " " + pd4.Time.Hour
                        + ":" + pd4.Time.Minute + ":" + pd4.Time.Second + ":" + pd4.Time.Millisecond;
                    txtPD4BtmVelNorth.Text = pd4.IsVelValid(pd4.NorthVelBtm) ? (pd4.NorthVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4BtmVelEast.Text = pd4.IsVelValid(pd4.EastVelBtm) ? (pd4.EastVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4BtmVelUp.Text = pd4.IsVelValid(pd4.UpVelBtm) ? (pd4.UpVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4EVelBtm.Text = pd4.IsVelValid(pd4.EVelBtm) ? (pd4.EVelBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4WtmVelNorth.Text = pd4.IsVelValid(pd4.NorthVelWtm) ? (pd4.NorthVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4WtmVelEast.Text = pd4.IsVelValid(pd4.EastVelWtm) ? (pd4.EastVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4WtmVelUp.Text = pd4.IsVelValid(pd4.UpVelWtm) ? (pd4.UpVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4EVelWtm.Text = pd4.IsVelValid(pd4.EVelWtm) ? (pd4.EVelWtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD4Depth1.Text = pd4.IsDepthValid(pd4.Bm1RngBtm) && IsValid(pd4.Bm1RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd4.Bm1RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD4Depth2.Text = pd4.IsDepthValid(pd4.Bm2RngBtm) && IsValid(pd4.Bm2RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd4.Bm2RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD4Depth3.Text = pd4.IsDepthValid(pd4.Bm3RngBtm) && IsValid(pd4.Bm3RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd4.Bm3RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD4Depth4.Text = pd4.IsDepthValid(pd4.Bm4RngBtm) && IsValid(pd4.Bm4RngBtm) ? DataConvert.LengthUnitTimesConvertToClient(pd4.Bm4RngBtm, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    // Reference layer bounds get one decimal place, where the other depths get
                    // two. They skip the IsValid check that the other depths use.
                    txtPD4RefLayStart.Text = pd4.IsDepthValid(pd4.RefLayStart) ? DataConvert.LengthUnitTimesConvertToClient(pd4.RefLayStart, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F1") : "NaN";
                    txtPD4RefLayEnd.Text = pd4.IsDepthValid(pd4.RefLayEnd) ? DataConvert.LengthUnitTimesConvertToClient(pd4.RefLayEnd, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F1") : "NaN";
                    // Speed of sound is not checked for validity and is always converted with the
                    // velocity factor. With VelTimes 1000, a raw 1500 shows as "1.5".
                    txtPD4SpeedOfSound.Text = (pd4.SpeedOfSound / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F1");
                    // These controls are filled only for PD5. Under PD4 they keep whatever they
                    // last showed.
                    if (IFlowSys.PDType == 5)
                    {
                        txtPD5Heading.Text = pd5.Heading.ToString("f4");
                        txtPD5Pitch.Text = pd5.Pitch.ToString("f4");
                        txtPD5Roll.Text = pd5.Roll.ToString("f4");
                        txtPD5Salinity.Text = pd5.Salinity.ToString("f4");
                        txtPD5Depth.Text = pd5.Depth.ToString("f4");
                        txtPD5DMGBtmVelNorth.Text = pd5.IsVelValid(pd5.NorthDMGBtm) ? (pd5.NorthDMGBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGBtmVelEast.Text = pd5.IsVelValid(pd5.EastDMGBtm) ? (pd5.EastDMGBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGBtmVelUp.Text = pd5.IsVelValid(pd5.UpDMGBtm) ? (pd5.UpDMGBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGEVelBtm.Text = pd5.IsVelValid(pd5.ErrorDMGBtm) ? (pd5.ErrorDMGBtm / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelNorth.Text = pd5.IsVelValid(pd5.NorthDMGRef) ? (pd5.NorthDMGRef / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelEast.Text = pd5.IsVelValid(pd5.EastDMGRef) ? (pd5.EastDMGRef / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGWtmVelUp.Text = pd5.IsVelValid(pd5.UpDMGRef) ? (pd5.UpDMGRef / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                        txtPD5DMGEVelWtm.Text = pd5.IsVelValid(pd5.ErrorDMGRef) ? (pd5.ErrorDMGRef / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    }
                }));
                return;
            }
            #endregion          

            #region pd22
            if (IFlowSys.PDType == 22)
            {
                PD22_OutData pd22 = new PD22_OutData();
                pd22 = (PD22_OutData)arg1;
                this.Invoke(new MethodInvoker(() =>
                {
                    txtPD22ID.Text = "0x16";
                    txtPD22EnsCount.Text = pd22.EnsembleCount.ToString();
                    // A zero year, month or day means the record carries no usable date, so "NaN"
                    // is shown rather than building a DateTime.
                    if (pd22.Year == 0 || pd22.Month == 0 || pd22.Day == 0)
                    {
                        txtPD22Time.Text = "NaN";
                    }
                    else
                    {
                        // The record holds a two-digit year, so 2000 is added. For example, 24
                        // becomes 2024. Milliseconds are not supplied, so ".fff" always prints
                        // "000".
                        DateTime time = new DateTime(pd22.Year + 2000, pd22.Month, pd22.Day, pd22.Hour, pd22.Minute, pd22.Second);
                        txtPD22Time.Text = time.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    txtPD22BeamVelNorth.Text = pd22.IsVelValid(pd22.BeamLevelNorthVel) ? (pd22.BeamLevelNorthVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22BeamVelEast.Text = pd22.IsVelValid(pd22.BeamLevelEastVel) ? (pd22.BeamLevelEastVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22BeamVelUp.Text = pd22.IsVelValid(pd22.BeamLevelUpVel) ? (pd22.BeamLevelUpVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22BeamEVel.Text = pd22.IsVelValid(pd22.BeamEVel) ? (pd22.BeamEVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthVelNorth.Text = pd22.IsVelValid(pd22.EarthNorthVel) ? (pd22.EarthNorthVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthVelEast.Text = pd22.IsVelValid(pd22.EarthEatVel) ? (pd22.EarthEatVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthVelUp.Text = pd22.IsVelValid(pd22.EarthUpVel) ? (pd22.EarthUpVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthEVel.Text = pd22.IsVelValid(pd22.EarthEVel) ? (pd22.EarthEVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthVel.Text = pd22.IsVelValid(pd22.EarthVel) ? (pd22.EarthVel / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F4") : "NaN";
                    txtPD22EarthDir.Text = pd22.EarthDirection.ToString("f4");
                    txtPD22Depth1.Text = pd22.IsDepthValid(pd22.Depth1) && IsValid(pd22.Depth1) ? DataConvert.LengthUnitTimesConvertToClient(pd22.Depth1, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD22Depth2.Text = pd22.IsDepthValid(pd22.Depth2) && IsValid(pd22.Depth2) ? DataConvert.LengthUnitTimesConvertToClient(pd22.Depth2, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD22Depth3.Text = pd22.IsDepthValid(pd22.Depth3) && IsValid(pd22.Depth3) ? DataConvert.LengthUnitTimesConvertToClient(pd22.Depth3, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD22Depth4.Text = pd22.IsDepthValid(pd22.Depth4) && IsValid(pd22.Depth4) ? DataConvert.LengthUnitTimesConvertToClient(pd22.Depth4, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("F2") : "NaN";
                    txtPD22SpeedOfSound.Text = (pd22.SpeedOfSound / FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.VelTimes).ToString("F1");
                    // Pressure depth is converted without any validity check, so it always shows a
                    // number.
                    txtPD22PressDepth.Text = DataConvert.LengthUnitTimesConvertToClient(pd22.PressureDepth, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.LenTimes).ToString("f2");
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
            // These formats are not decoded. The record's ToString() text is shown as it is, under
            // a "PDn" header line.
            if (IFlowSys.PDType == 6 || IFlowSys.PDType == 8 || IFlowSys.PDType == 9
                || IFlowSys.PDType == 21 || IFlowSys.PDType == 23)
            {
                string temdat = "";
                temdat = arg1.ToString();
                // An empty text leaves the previous content in place rather than showing a bare
                // header.
                if (string.IsNullOrEmpty(temdat))
                {
                    return;
                }
                string showpdtext = "PD" + IFlowSys.PDType.ToString();
                // The length is taken before the line break is appended, so the selection covers
                // only the header. For example, "PD21" gives 4.
                int length = showpdtext.Length;
                showpdtext = showpdtext + "\r\n";
                showpdtext = showpdtext + temdat;
                this.Invoke(new MethodInvoker(() =>
                {
                    // The old text is cleared before the new text is set, so no earlier record
                    // remains in the box.
                    rtPDData.Text = "";
                    rtPDData.Clear();
                    rtPDData.Text = showpdtext;
                    rtPDData.SelectionStart = 0;
                    rtPDData.SelectionLength = length;
                    // Setting Font applies bold to the whole box, not just the selected header.
                    rtPDData.Font = new Font(rtPDData.Font, FontStyle.Bold);
                }));
            }
            #endregion
        }
    }
}
