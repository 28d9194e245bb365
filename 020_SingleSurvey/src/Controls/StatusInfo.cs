/*
 * Refreshes the GPS part of a docked status panel by setting a status label's text and tag and
 * writing per-field values into the SelectedInfo entries and their matching grid rows.
 * UpdateGpsStatus reads surveyInfo.Position and compares its Flag with Environment.TickCount to
 * choose between a stale path and a live path. The live path passes latitude, longitude and height
 * to HiMaxSys.CurrentCoord.BLHtoxyh, whose outputs feed the N, E, Height, WaterLevel and
 * BottomElevation fields. The label Tag holds the last DeviceStatus shown, so the text is
 * rewritten only when the status changes. Each entry's Number serves as both its SelectedInfo
 * index and its grid row index, so the list and the grid rows must stay in the same order.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SurveyLib;
using HCollector.DataSturct;
using HCollector;
namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {


        /// <summary>
        /// Keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateGpsStatus()
        {
            // These stay zero when the fix quality is Invalid, because the conversion below is
            // skipped, so N, E, Height, WaterLevel and BottomElevation are then built from zero.
            double lat = 0;
            double lon = 0;
            double alt = 0;
            double wl;
            double sb;

            // The method does not return here, so when Position is non-null the stale or live
            // branch below replaces this Invalid label in the same call. Invalid remains shown
            // only when Position is null.
            if (!surveyInfo.GpsOpened)
            {
                // Tag holds a boxed DeviceStatus and Equals compares it by value. Tag must already
                // be non-null before the first call, or this throws.
                if (!tslblGpsLight.Tag.Equals(DeviceStatus.Invalid))
                {
                    tslblGpsLight.Text = HCollector.HiMaxRs.ResStatus.GpsInvalid();
                    tslblGpsLight.Tag = DeviceStatus.Invalid;
                }
            }

            if (surveyInfo.Position == null)
                return;

            // Flag is compared against the tick count in milliseconds. For example, with TickCount
            // 15000 and Flag 12500 the gap is 2500, which is at least 2000, so the data counts as
            // stale.
            if (Environment.TickCount - surveyInfo.Position.Flag >= 2000)
            {
                if (!tslblGpsLight.Tag.Equals(DeviceStatus.Error))
                {
                    tslblGpsLight.Text = HCollector.HiMaxRs.ResStatus.GpsError();
                    tslblGpsLight.Tag = DeviceStatus.Error;
                }

                // On stale data every position-derived field is blanked rather than left showing
                // its last value.
                foreach (BaseStruct bs in SelectedInfo)
                {
                    switch (bs.Name)
                    {
                        case AllInfo.B:
                        case AllInfo.L:
                        case AllInfo.N:
                        case AllInfo.E:
                        case AllInfo.H:
                        case AllInfo.Height:
                        case AllInfo.WaterLevel:
                        case AllInfo.BottomElevation:
                        case AllInfo.StarNum:
                        case AllInfo.Speed:
                        case AllInfo.Time:
                        case AllInfo.PDOP:
                        case AllInfo.LOG:
                            SelectedInfo[bs.Number].Value = 0.0;
                            SelectedInfo[bs.Number].ViewValue = "N/A";
                            // The cell receives bs.ViewValue, so it shows the text just written
                            // only when SelectedInfo[bs.Number] and bs are the same object.
                            dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                            break;

                        case AllInfo.Status:
                            SelectedInfo[bs.Number].Value = 0.0;
                            // Status shows the text for the Invalid quality while the data is
                            // stale, whatever quality the old fix reported.
                            SelectedInfo[bs.Number].ViewValue = ConvertTypeToString(GPSInfo.GPSQuality.Invalid);
                            dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                            break;

                        // Draught comes from surveyInfo.RPH.Heave, not from the GPS, so it keeps
                        // updating while the GPS is stale. The live loop below has no Draught
                        // case, so this is the only place it is set.
                        case AllInfo.Draught:
                            double heave = surveyInfo.RPH.Heave;
                            SelectedInfo[bs.Number].Value = heave;
                            SelectedInfo[bs.Number].ViewValue = heave.ToString("0.00000000");
                            dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                            break;
                    }
                }

                // Returning here skips the Normal label and the coordinate conversion.
                return;
            }

            if (!tslblGpsLight.Tag.Equals(DeviceStatus.Normal))
            {
                tslblGpsLight.Text = HCollector.HiMaxRs.ResStatus.GpsOpenedNormal();
                tslblGpsLight.Tag = DeviceStatus.Normal;
            }

            // The ref arguments receive the converted values only for a usable fix. Otherwise they
            // keep their zero starting values.
            if (surveyInfo.Position.Quality != GPSInfo.GPSQuality.Invalid)
                HiMaxSys.CurrentCoord.BLHtoxyh(surveyInfo.Position.Latitude, surveyInfo.Position.Longitude, surveyInfo.Position.Heigh, ref lat, ref lon, ref alt);

            wl = alt;
            // Bottom elevation is the water level minus HighDepth. For example, with alt 12.5 and
            // HighDepth 8.2, sb is 4.3.
            sb = wl - HighDepth;

            foreach (BaseStruct bs in SelectedInfo)
            {
                switch (bs.Name)
                {
                    case AllInfo.B:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.Latitude;
                        // The second argument is true here for B and false for L. Both use the
                        // configured coordinate unit.
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.Latitude.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.L:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.Longitude;
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.Longitude.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.N:
                        SelectedInfo[bs.Number].Value = lat;
                        SelectedInfo[bs.Number].ViewValue = lat.ToString("0.00000000");
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.E:
                        SelectedInfo[bs.Number].Value = lon;
                        SelectedInfo[bs.Number].ViewValue = lon.ToString("0.00000000");
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    // A satellite count of zero keeps Value at 0 but displays "N/A".
                    case AllInfo.StarNum:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.StarNum;
                        if (surveyInfo.Position.StarNum != 0)
                            SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.StarNum.ToString();
                        else
                            SelectedInfo[bs.Number].ViewValue = "N/A";
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    // Value is fixed at 0.0 and only the text follows the fix quality.
                    case AllInfo.Status:
                        SelectedInfo[bs.Number].Value = 0.0;
                        SelectedInfo[bs.Number].ViewValue = ConvertTypeToString(surveyInfo.Position.Quality);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    // Only ViewValue is set for Time, so Value keeps whatever it held before.
                    case AllInfo.Time:
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.Time.ToString();
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.Speed:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.Speed;
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.Speed.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    // H shows the height received with the fix, while Height below shows the
                    // converted alt.
                    case AllInfo.H:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.Heigh;
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.Heigh.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.PDOP:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.PDOP;
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.PDOP.ToString("0.000");
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.Height:
                        SelectedInfo[bs.Number].Value = alt;
                        SelectedInfo[bs.Number].ViewValue = alt.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.WaterLevel:
                        SelectedInfo[bs.Number].Value = wl;
                        SelectedInfo[bs.Number].ViewValue = wl.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    case AllInfo.BottomElevation:
                        SelectedInfo[bs.Number].Value = sb;
                        SelectedInfo[bs.Number].ViewValue = sb.ToString(HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;

                    // LOG is shown with three decimals and no unit conversion, the same as PDOP.
                    case AllInfo.LOG:
                        SelectedInfo[bs.Number].Value = surveyInfo.Position.LOG;
                        SelectedInfo[bs.Number].ViewValue = surveyInfo.Position.LOG.ToString("0.000");
                        dataGridView1.Rows[bs.Number].Cells[1].Value = bs.ViewValue;
                        break;
                }
            }
        }

    }
}
