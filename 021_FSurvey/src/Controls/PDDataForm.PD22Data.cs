/*
 * Fills the PD22 panel of this form from one PD22_OutData record. The whole update runs through
 * Invoke so that the text boxes are written on the form's UI thread. Speeds and lengths are
 * converted to the units currently chosen in IFlowSys.IFowTask.CurUnit, and readings that fail the
 * validity checks show "-".
 */
using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
	public partial class PDDataForm : DockContent
	{
		private void ShowPD22Data(PD22_OutData pdData)
		{
			// Invoke blocks the caller until the UI thread has run this body, so the method can be
			// called from a background thread; an exception thrown inside comes back to the
			// caller.
			Invoke((EventHandler)delegate
			{
				txtPD22ID.Text = "PD5";
				txtPD22EnsCount.Text = pdData.EnsembleCount.ToString();
				// A zero year, month or day means there is no timestamp. Hour, minute and second
				// are not checked, so out-of-range values make the DateTime constructor throw.
				if (pdData.TOPYear == 0 || pdData.TOPMonth == 0 || pdData.TOPDay == 0)
				{
					txtPD22Time.Text = "-";
				}
				else
				{
					// The year is stored as an offset from 2000, so a TOPYear of 23 gives 2023.
					DateTime dateTime = new DateTime(pdData.TOPYear + 2000, pdData.TOPMonth, pdData.TOPDay, pdData.TOPHour, pdData.TOPMin, pdData.TOPSec);
					txtPD22Time.Text = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
				}
				// Each velocity shows "-" when FMath.IsValid rejects it. Otherwise it is converted
				// to the current speed unit and shown with three decimals, so 1.5 appears as
				// "1.500" when the conversion leaves it unchanged.
				txtPD22BeamVelNorth.Text = ((!FMath.IsValid(pdData.NorthVelBeam)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.NorthVelBeam, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22BeamVelEast.Text = ((!FMath.IsValid(pdData.EastVelBeam)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.EastVelBeam, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22BeamVelUp.Text = ((!FMath.IsValid(pdData.UpVelBeam)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.UpVelBeam, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22BeamEVel.Text = ((!FMath.IsValid(pdData.ErrVelBeam)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.ErrVelBeam, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22EarthVelNorth.Text = ((!FMath.IsValid(pdData.NorthVelEarth)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.NorthVelEarth, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22EarthVelEast.Text = ((!FMath.IsValid(pdData.EastVelEarth)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.EastVelEarth, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22EarthVelUp.Text = ((!FMath.IsValid(pdData.UpVelEarth)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.UpVelEarth, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22EarthEVel.Text = ((!FMath.IsValid(pdData.ErrVelEarth)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.ErrVelEarth, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				txtPD22EarthVel.Text = ((!FMath.IsValid(pdData.EarthVel)) ? "-" : iFlowUnit.ChangeSpeedUnit(pdData.EarthVel, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03"));
				// Direction is neither validity-checked nor unit-converted.
				txtPD22EarthDir.Text = pdData.EarthDir.ToString("F03");
				// A beam depth must pass both FMath.IsValid and this form's own IsValid before it
				// is converted to the current length unit.
				txtPD22Depth1.Text = ((!FMath.IsValid(pdData.Bm1RngBtm) || !IsValid(pdData.Bm1RngBtm)) ? "-" : iFlowUnit.ChangeLengthUnit(pdData.Bm1RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F03"));
				txtPD22Depth2.Text = ((!FMath.IsValid(pdData.Bm2RngBtm) || !IsValid(pdData.Bm2RngBtm)) ? "-" : iFlowUnit.ChangeLengthUnit(pdData.Bm2RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F03"));
				txtPD22Depth3.Text = ((!FMath.IsValid(pdData.Bm3RngBtm) || !IsValid(pdData.Bm3RngBtm)) ? "-" : iFlowUnit.ChangeLengthUnit(pdData.Bm3RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F03"));
				txtPD22Depth4.Text = ((!FMath.IsValid(pdData.Bm4RngBtm) || !IsValid(pdData.Bm4RngBtm)) ? "-" : iFlowUnit.ChangeLengthUnit(pdData.Bm4RngBtm, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F03"));
				// From here on there are no validity checks. Only speed of sound and pressure
				// depth are converted, and the remaining values are shown as stored.
				txtPD22SpeedOfSound.Text = iFlowUnit.ChangeSpeedUnit(pdData.SpeedOfSound, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("F03");
				txtPD22PressDepth.Text = iFlowUnit.ChangeLengthUnit(pdData.PressDepth, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("F03");
				txtPD22Salinity.Text = pdData.Salinity.ToString("F03");
				txtPD22Temperature.Text = pdData.Temperature.ToString("F03");
				txtPD22Pitch.Text = pdData.Pitch.ToString("F03");
				txtPD22Roll.Text = pdData.Roll.ToString("F03");
				txtPD22Heading.Text = pdData.Heading.ToString("F03");
			});
		}

	}
}
