using System;
using System.Windows.Forms;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FCollector.Functions;

namespace IFlow
{
    public partial class MainForm : System.Windows.Forms.Form
    {
		private void tsmiUnitEnglish_Click(object sender, System.EventArgs e)
		{
            // Unit changes are refused while the survey status is UnDefault. The menu ticks and
            // the task units stay untouched.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.UnDefault)
            {
                MessageBox.Show(Properties.Resources.UnitLockedTip);
                return;
            }
            // Clicking the already-ticked item returns early, so the file is not rewritten.
            if (this.tsmiUnitEnglish.Checked)
            {
                return;
            }
			(tsmiUnitMetric).Checked = false;
            (tsmiUnitNautical).Checked = false;
			(tsmiUnitEnglish).Checked = true;
            (tsmiUnitCustom).Checked = false;
			// The English preset sets inch length, ft/s speed and velocity, acre area and cfs
			// flow. These become the values saved below; the type is set last, as the metric
			// handler does, so the views it tells redraw in the new units.
			IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.inch;
			IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.ftps;
			IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.acre;
            IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.ftps;
            IFlowSys.IFowTask.CurUnit.Flowunit = FlowUnit.ft3ps;
			IFlowSys.IFowTask.Unittype = UnitType.English;
            this.SavingUnitSetInfos();
		}
        private void tsmiUnitNautical_Click(object sender, System.EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.UnDefault)
            {
                MessageBox.Show(Properties.Resources.UnitLockedTip);
                return;
            }
            if (this.tsmiUnitNautical.Checked)
            {
                return;
            }
			(tsmiUnitMetric).Checked = false;
            (tsmiUnitNautical).Checked = true;
			(tsmiUnitEnglish).Checked = false;
            (tsmiUnitCustom).Checked = false;
			// The nautical preset sets metre length, ktem speed, m velocity, square-metre area and
			// cms flow.
			IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.m;
			IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.kmph;
			IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.m2;
            IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.mps;
            IFlowSys.IFowTask.CurUnit.Flowunit = FlowUnit.m3ps;
			IFlowSys.IFowTask.Unittype = UnitType.Nautical;
			this.SavingUnitSetInfos();
		}
		/// <summary>
		/// Sets UnitType and keeps exactly one of the four unit menu items ticked. A negative
		/// number changes nothing.
		/// </summary>
		private void SwitchingUnitSystem(int UnitTypeNum)
		{
			if (UnitTypeNum < 0)
			{
				return;
			}
			switch(UnitTypeNum)
			{
				case (int)UnitType.Metric:
				// Any value not matched by another case falls through to metric, so an unknown
				// stored number still leaves exactly one menu item ticked.
				default:
					IFlowSys.IFowTask.Unittype = UnitType.Metric;
					(tsmiUnitMetric).Checked = true;
					(tsmiUnitNautical).Checked = false;
					(tsmiUnitEnglish).Checked = false;
                    (tsmiUnitCustom).Checked = false;
					break;
				case (int)UnitType.Nautical:
					IFlowSys.IFowTask.Unittype = UnitType.Nautical;
					(tsmiUnitMetric).Checked = false;
					(tsmiUnitNautical).Checked = true;
					(tsmiUnitEnglish).Checked = false;
                    (tsmiUnitCustom).Checked = false;
					break;
				case (int)UnitType.English:
					IFlowSys.IFowTask.Unittype = UnitType.English;
					(tsmiUnitMetric).Checked = false;
					(tsmiUnitNautical).Checked = false;
					(tsmiUnitEnglish).Checked = true;
                    (tsmiUnitCustom).Checked = false;
					break;
                case (int)UnitType.Custom:
                    IFlowSys.IFowTask.Unittype = UnitType.Custom;
                    (tsmiUnitMetric).Checked = false;
                    (tsmiUnitNautical).Checked = false;
                    (tsmiUnitEnglish).Checked = false;
                    (tsmiUnitCustom).Checked = true;
                    break;
			}
		}
		private void GetLastUnitSetting(int UnitLengthNum, int UnitAreaNum, int UnitSpeedNum, int UnitVelocityNum, int UnitFlowNum)
		{
			// All five values must be non-negative, or none is applied. A single missing key (read
			// as -1) keeps every current unit unchanged, not just the missing one.
			if (UnitLengthNum < 0 || UnitAreaNum < 0 || UnitSpeedNum < 0 || UnitVelocityNum < 0 || UnitFlowNum < 0)
			{
				return;
			}
			switch(UnitLengthNum)
			{

				case (int)LengthUnit.m:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.m;
					break;
				case (int)LengthUnit.ft:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.ft;
					break;
				case (int)LengthUnit.yd:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.yd;
					break;
				case (int)LengthUnit.mile:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.mile;
					break;
				case (int)LengthUnit.inch:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.inch;
					break;
				// Unknown stored numbers fall back per quantity. Length falls back to ft here,
				// area to square feet, speed to kn, velocity to ft and flow to cms, which is not
				// one consistent system.
				default:
					IFlowSys.IFowTask.CurUnit.Lengthunit = LengthUnit.ft;
					break;
			}
			switch(UnitAreaNum)
			{
				case (int)AreaUnit.m2:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.m2;
					break;
				case (int)AreaUnit.ft2:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.ft2;
					break;
				case (int)AreaUnit.squreyd:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.squreyd;
					break;
				case (int)AreaUnit.mile2:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.mile2;
					break;
				case (int)AreaUnit.acre:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.acre;
					break;
				default:
					IFlowSys.IFowTask.CurUnit.Areaunit = AreaUnit.ft2;
					break;
			}
			switch(UnitSpeedNum)
			{
				case (int)SpeedUnit.mps:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.mps;
					break;
				case (int)SpeedUnit.mileph:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.mileph;
					break;
				case (int)SpeedUnit.CentimeterPerSecond:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.CentimeterPerSecond;
					break;
				case (int)SpeedUnit.kmph:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.kmph;
					break;
				case (int)SpeedUnit.nmileph:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.nmileph;
					break;
				case (int)SpeedUnit.mmpm:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.mmpm;
					break;
				case (int)SpeedUnit.mmpssec:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.mmpssec;
					break;
				case (int)SpeedUnit.ftps:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.ftps;
					break;
				default:
					IFlowSys.IFowTask.CurUnit.Speedunit = SpeedUnit.nmileph;
					break;
			}
			switch(UnitVelocityNum)
			{
				case (int)VelocityUnit.mps:
					IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.mps;
					break;
				case (int)VelocityUnit.ftps:
					IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.ftps;
					break;
				case (int)VelocityUnit.cm:
					IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.cm;
					break;
				case (int)VelocityUnit.inch:
					IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.inch;
					break;
				default:
					IFlowSys.IFowTask.CurUnit.Velocityunit = VelocityUnit.ftps;
					break;
			}
			switch(UnitFlowNum)
			{
				case (int)FlowUnit.m3ps:
					IFlowSys.IFowTask.CurUnit.Flowunit = FlowUnit.m3ps;
					break;
				case (int)FlowUnit.ft3ps:
					IFlowSys.IFowTask.CurUnit.Flowunit = FlowUnit.ft3ps;
					break;
				default:
					IFlowSys.IFowTask.CurUnit.Flowunit = FlowUnit.m3ps;
					break;
			}	
		}
		/// <summary>
		/// Writes all six values on every call. Each click handler calls it only after both the
		/// ticks and the units are set.
		/// </summary>
#if REPEAT_OF_FULLER_COPY // SavingUnitSetInfos, GettingUnitSetInfos: the fuller copy in 010 MainForm.UnitSettingsAndTools.cs is built
		private void SavingUnitSetInfos()
		{
			// The settings file sits next to the executable, and the same path is read by
			// GettingUnitSetInfos.
			LastConfig HC = new LastConfig(Application.StartupPath + "/LastConfig.xml");
			// GetHashCode on an int-based enum returns its underlying value, so each entry stores
			// the enum's number, which GetLastInt later reads back into the switches below.
			HC.SetLastString("UnitSetting","UnitType",IFlowSys.IFowTask.UnitType.GetHashCode().ToString());
			HC.SetLastString("UnitSetting","LengthUnit",IFlowSys.IFowTask.CurUnit.LengthUnit.GetHashCode().ToString());
			HC.SetLastString("UnitSetting","AreaUnit",IFlowSys.IFowTask.CurUnit.AreaUnit.GetHashCode().ToString());
			HC.SetLastString("UnitSetting","SpeedUnit",IFlowSys.IFowTask.CurUnit.SpeedUnit.GetHashCode().ToString());
			HC.SetLastString("UnitSetting","VelocityUnit",IFlowSys.IFowTask.CurUnit.VelocityUnit.GetHashCode().ToString());
			HC.SetLastString("UnitSetting","FlowUnit",IFlowSys.IFowTask.CurUnit.FlowUnit.GetHashCode().ToString());
		}
		private void GettingUnitSetInfos()
		{
            // The stored settings are only read when the task is not in custom-unit mode.
            if (!IFlowSys.IFowTask.UnitisCustom)//CustomSys
            {
                LastConfig HC = new LastConfig(Application.StartupPath + "/LastConfig.xml");
                // -1 is the "key absent" default. SwitchingUnitSystem and GetLastUnitSetting both
                // treat any negative number as "leave as is".
                int UnitTypeNum = HC.GetLastInt("UnitSetting", "UnitType", -1);
                int UnitLengthNum = HC.GetLastInt("UnitSetting", "LengthUnit", -1);
                int UnitAreaNum = HC.GetLastInt("UnitSetting", "AreaUnit", -1);
                int UnitSpeedNum = HC.GetLastInt("UnitSetting", "SpeedUnit", -1);
                int UnitVelocityNum = HC.GetLastInt("UnitSetting", "VelocityUnit", -1);
                int UnitFlowNum = HC.GetLastInt("UnitSetting", "FlowUnit", -1);
                // The system type and menu ticks are restored first, then the individual units.
                // The units come from the file, not from the presets the click handlers apply.
                this.SwitchingUnitSystem(UnitTypeNum);
                this.GetLastUnitSetting(UnitLengthNum, UnitAreaNum, UnitSpeedNum, UnitVelocityNum, UnitFlowNum);
            }
		}
#endif

		
		/// <summary>
		/// Managed components are released only when disposing is true. base.Dispose runs in both
		/// cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


	}
}
