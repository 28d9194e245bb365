/*
 * Refreshes the unit captions beside the form's PD3, PD4, PD5 and PD22 fields when the handler
 * runs. It reads the speed and length units from IFlowSys.IFowTask.CurUnit and turns each into
 * display text with UnitSystem.GetUnitName. Only label text changes here; no field values are
 * converted.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BasicMath = FCollector.Functions.FMath;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {

        /// <summary>
        /// 单位转换
        /// </summary>
        private void iFowTask_UnitTypeChange(object sender, EventArgs e)
        {
            #region ePD3
            // Speed labels take Speedunit and depth or layer labels take Lengthunit. CurUnit is
            // read again for every label, so the captions show the unit set that is current when
            // the handler is called.
            this.lblPD3BtmSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD3WtmSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD3BeamDeepUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion

            #region ePD4
            this.lblPD4BtmSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD4BeamDeepUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            this.lblPD4RefLayUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion

            #region ePD5
            this.lblPD5DMGBtmUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            this.lblPD5DMGWtmUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion

            // These PD4 and PD5 labels sit outside their regions. Each assignment is independent,
            // so their place in the sequence has no effect.
            this.lblPD4SoundSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD5DepthUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);

            #region ePD22
            // PD22 mixes both kinds: four speed labels and two length labels (beam depth and
            // depth).
            this.lblPD22BeamSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD22EarthSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD22SpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD22BeamDeepUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            this.lblPD22SoundSpeedUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit);
            this.lblPD22DepthUnit.Text = UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion
        }

    }
}
