using System;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using static FCollector.DataStruct.IFlowSys;
namespace FSurvey
{
    public partial class ParameterForm:BaseInfoViewer
    {
        #region 按钮回调函数
        /// <summary>
        /// The menu item has no handler logic of its own. It fires the toolbar configure button's
        /// Click, so both entry points always run the same code.
        /// </summary>
        private void tsmiConfig_Click(object sender, EventArgs e)
        {
            this.tsbConfigure.PerformClick();
        }
      
        /// <summary>
        /// Reads the numeric tail of a device command. Everything before the first decimal digit is
        /// treated as a prefix and dropped. The rest must parse as a whole, so any non-numeric text
        /// after the first digit makes Convert.ToSingle throw. For example, "AB12.5" gives index 2,
        /// then "12.5", then 12.5f.
        /// </summary>
        private float GetNumFromCommand(string strCMD)
        {
            // An empty command skips parsing and returns this 0.0f. Callers cannot tell an empty
            // command from a genuine zero reading.
            float MyXYZ = 0.0f;
            //B104000000000540760500.00150
            if (strCMD != string.Empty)
            {
                char[] strtemp = strCMD.ToCharArray();

                // If the string holds no decimal digit, this stays 0. The whole command is then
                // handed to Convert.ToSingle, which throws a FormatException for text like "ABC".
                int SpaceIndex = 0;
                int b = 0;
                for (int i = 0; i < strtemp.Length; i++)
                {
                    // Parsing one character at a time means only '0' to '9' match. A sign or
                    // decimal point before the first digit is not part of the kept text, so "X-3"
                    // yields 3 and "V.5" yields 5.
                    if (int.TryParse(strtemp[i].ToString(), out b))
                    {
                        SpaceIndex = i;
                        break;
                    }
                }
                // Convert.ToSingle uses the current thread culture. A device value written with
                // '.' as the decimal separator can therefore parse differently, or throw, under a
                // culture that uses ','.
                MyXYZ = Convert.ToSingle(strCMD.Substring(SpaceIndex));
            }
           
                return MyXYZ;
        }
        #endregion

        #region SelectedInfo 类型改变回调函数
#if FRMMAININFOR // ChangeSelectInfos: nothing calls it; it reads FrmMainInfor (a pipe-locator reading set that exists nowhere)
        /// <summary>
        /// Refreshes the text of every entry in SelectedInfo from the latest readings in
        /// FrmMainInfor. Each entry's Name is cast to AllParams to pick its source field and
        /// suffix. A Name with no matching case keeps its previous Text unchanged.
        /// </summary>
        private void ChangeSelectInfos()
        {
            // This rewrites item.Text on each entry. When the entries are bound to controls, run
            // it on the UI thread.
            foreach (BaseStruct item in SelectedInfo)
            {
                switch ((AllParams)item.Name)
                {
                    case AllParams.Longgitude:
                        item.Text =FrmMainInfor.Longgitude;
                        break;
                    case AllParams.Altitude:
                        // Length-type values get Task.CurUnit appended at display time. The number
                        // itself is not converted here, so the suffix only tells the truth if
                        // FrmMainInfor already holds values in that unit.
                        item.Text = FrmMainInfor.Altitude.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.Latitude:
                        item.Text = FrmMainInfor.Latitude;
                        break;
                    case AllParams.VertexAngle:
                        // Angle values are shown with a degree sign and no unit conversion. They
                        // do not follow Task.CurUnit.
                        item.Text = FrmMainInfor.VertexAngle.ToString() + "°";
                        break;
                    case AllParams.Height:
                        item.Text = FrmMainInfor.Height;
                        break;
                    case AllParams.DipAngle:
                        item.Text = FrmMainInfor.DipAngle.ToString() + "°";
                        break;
                    case AllParams.Inclination:
                        item.Text = FrmMainInfor.Inclination;
                        break;
                    case AllParams.StoreCode:
                        item.Text = FrmMainInfor.StoreCode;
                        break;
                    case AllParams.Pitch:
                        item.Text = FrmMainInfor.Pitch.ToString()+"°";
                        break;
                    case AllParams.BaseLine:
                        item.Text = FrmMainInfor.BaseLine.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.HZDistance:
                        item.Text = FrmMainInfor.HZDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.ErrorOfDipAngle:
                        item.Text = FrmMainInfor.ErrorOfDipAngle.ToString() + "°";
                        break;
                    case AllParams.NumberOfSats:
                        item.Text = FrmMainInfor.NumberOfSats;
                        break;
                    case AllParams.ErrorOfPitch:
                        item.Text = FrmMainInfor.ErrorOfPitch.ToString() + "°";
                        break;
                    case AllParams.HDistance:
                        item.Text = FrmMainInfor.HDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.ColorOfFault:
                        item.Text = FrmMainInfor.ColorOfFault.ToString();
                        break;

                    case AllParams.ErrorOfTideAngle:
                        item.Text = FrmMainInfor.ErrorOfTideAngle.ToString() + "°";
                        break;
                    case AllParams.PDOP:
                        item.Text = FrmMainInfor.PDOP.ToString();
                        break;
                    case AllParams.RealTideAngle:
                        item.Text = FrmMainInfor.RealTideAngle.ToString()+"°";
                        break;
                    case AllParams.VDistance:
                        item.Text = FrmMainInfor.VDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.PositioningMode:
                        item.Text = FrmMainInfor.PositioningMode;
                        break;
                    case AllParams.EarthLoopMeasurement:
                        item.Text = FrmMainInfor.EarthLoopMeasurement;
                        break;
                    case AllParams.ErrorOfBaseLine:
                        item.Text = FrmMainInfor.ErrorOfBaseLine.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.RouteAngle:
                        item.Text = FrmMainInfor.RouteAngle.ToString() + "°";
                        break;
                    case AllParams.DSPCode:
                        item.Text = FrmMainInfor.DSPCode.ToString();
                        break;
                    case AllParams.ErrOfHDistance:
                        item.Text = FrmMainInfor.ErrOfHDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.GroundBatteryVoltage:
                        item.Text = FrmMainInfor.GroundBatteryVoltage;
                        break;
                    case AllParams.SensorInfo:
                        item.Text = FrmMainInfor.SensorInfo;
                        break;
                    case AllParams.RealRouteAngle:
                        item.Text = FrmMainInfor.RealRouteAngle.ToString() + "°";
                        break;
                    case AllParams.ErrOfVDistance:
                        item.Text = FrmMainInfor.ErrOfVDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.GroundBatteryCapacity:
                        item.Text = FrmMainInfor.GroundBatteryCapacity;
                        break;
                    case AllParams.ShieldFilter:
                        item.Text = FrmMainInfor.ShieldFilter;
                        break;
                    case AllParams.CH2Impedance:
                        // This channel's impedance entry displays the AD2 impedance, in the same
                        // format as Z1 in the ChanelImpedanceValue case.
                        item.Text = FrmMainInfor.AD2Impedance.ToString("f3") + Target(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                        break;
                    case AllParams.RealFourLineDistance:
                        item.Text = FrmMainInfor.RealFourLineDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.CH2Frequency:
                        item.Text = FrmMainInfor.AD2Freq+"Hz";
                        break;
                    case AllParams.CH1Impedance:
                        // Likewise, the CH1 impedance entry shows the AD1 impedance, the same text
                        // as Z1 in the ChanelImpedanceValue case.
                        item.Text = FrmMainInfor.AD1Impedance.ToString("f3") + Target(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                        break;
                    case AllParams.EharthFourLineDistance:
                        item.Text = FrmMainInfor.EharthFourLnieDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.CH1Frequency:
                        item.Text = FrmMainInfor.AD1Freq + "Hz";
                        break;
                    case AllParams.ZAcceleration:
                        item.Text = FrmMainInfor.ZAcceleration+"g";
                        break;
                    case AllParams.CHZValue:
                        // CH2Z is treated as a fraction. It is scaled by 100 and rounded to three
                        // decimals, so 0.12345 shows as "12.345%".
                        item.Text =(file.Frmmaindata.CH2Z*100).ToString("f3") + "%";
                        break;
                    case AllParams.BatteryVoltageOrCapacity:  
                        item.Text =FrmMainInfor.BatteryVoltageOrCapacity;
                        break;
                    case AllParams.ChanelImpedanceValue:
                         // Both impedances are fixed to three decimals. The suffix from Target is
                         // placed only after Z1, so Z2 is shown bare.
                         item.Text = "Z1:" + FrmMainInfor.AD1Impedance.ToString("f3") + Target(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit)+" Z2:"+ FrmMainInfor.AD2Impedance.ToString("f3");
                        break;
                    case AllParams.RealCHValue:
                        // Same fraction-to-percent rule as CHZValue: 0.5 shows as "50.000%".
                        item.Text = (file.Frmmaindata.CHValue*100).ToString("f3")+"%";
                        break;
                    case AllParams.F1Voltage:
                        item.Text = FrmMainInfor.AD1Vol;
                        break;
                    case AllParams.YAcceleration:
                        item.Text = FrmMainInfor.YAcceleration+"g";
                        break;
                    case AllParams.F2Voltage:
                        item.Text = FrmMainInfor.AD2Vol;
                        break;
                    case AllParams.F1True:
                        item.Text = FrmMainInfor.True;
                        break;
                    case AllParams.XAcceleration:
                        item.Text = FrmMainInfor.XAcceleration+"g";
                        break;
                    case AllParams.F2True:
                        item.Text = FrmMainInfor.True;
                        break;
                    case AllParams.AD1Phase:
                        // Convert.ToString and ToString give the same text for these phase values.
                        // The F1phase and F2phase cases further down show the same readings in the
                        // same format.
                        item.Text =Convert.ToString( FrmMainInfor.AD1Phase)+"°";
                        break;
                    case AllParams.AD1PhaseCurrent:
                        item.Text = FrmMainInfor.AD1Current + "uA";
                        break;
                    case AllParams.F2Imaginary:
                        item.Text = FrmMainInfor.Imaginary;
                        break;
                    case AllParams.AD2Phase:
                        item.Text = Convert.ToString(FrmMainInfor.AD2Phase)+"°";
                        break;
                    case AllParams.AD2PhaseCurrent:
                        item.Text = FrmMainInfor.AD2Current + "uA";
                        break;
                    case AllParams.F1Imaginary:
                        item.Text = FrmMainInfor.Imaginary;
                        break;
                    case AllParams.VPCoefficient:
                        item.Text = FrmMainInfor.VPCoefficient.ToString();
                        break;
                    case AllParams.ECDistance:
                        item.Text = FrmMainInfor.ECDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.DipAngleDirection:
                        item.Text = FrmMainInfor.DipAngleDirection.ToString();
                        break;
                    case AllParams.AbsoluteDepth:
                        item.Text = FrmMainInfor.AbsoluteDepth.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.BottomLayerThickness:
                        item.Text = FrmMainInfor.BottomLayerThickness.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.PipelineOrientation:
                        item.Text = FrmMainInfor.PipelineOrientation.ToString();
                        break;
                    case AllParams.ErrOfECDistance:
                        item.Text = FrmMainInfor.ErrOfECDistance.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.BaseLineDirection:
                        item.Text = FrmMainInfor.BaseLineDirection.ToString();
                        break;
                    case AllParams.ErrOfAbsoluteDepth:
                        item.Text = FrmMainInfor.ErrOfAbsoluteDepth.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.Year:
                        item.Text = FrmMainInfor.Year;
                        break;
                    case AllParams.HDRecognitionRate:
                        item.Text = FrmMainInfor.HDRecognitionRate.ToString();
                        break;
                    case AllParams.ErrOfBottomLayerThickness :
                        item.Text = FrmMainInfor.ErrOfBottomLayerThickness.ToString() + Task.CurUnit.ToString();
                        break;
                    case AllParams.Month:
                        item.Text = FrmMainInfor.Month;
                        break;
                    case AllParams.Date:
                        item.Text = FrmMainInfor.Date;
                        break;
                    case AllParams.Hour:
                        item.Text = FrmMainInfor.Hour;
                        break;
                    case AllParams.Minute:
                        item.Text = FrmMainInfor.Minute;
                        break;
                    case AllParams.BaseStation:
                        item.Text = FrmMainInfor.BaseStation;
                        break;
                    case AllParams.Second:
                        item.Text = FrmMainInfor.Second;
                        break;
                    case AllParams.OrientationDeflectionAngle:
                        item.Text = FrmMainInfor.OrientationDeflectionAngle.ToString() + "°";
                        break;
                    case AllParams.ErrOfOrientationDeflectionAngle:
                        item.Text = FrmMainInfor.ErrOfOrientationDeflectionAngle.ToString() + "°";
                        break;
                    case AllParams.ErrOfDipAngleDirection:
                        item.Text = FrmMainInfor.ToString();
                        break;
                    case AllParams.CoverMessage:
                        item.Text = FrmMainInfor.CoverMessage;
                        break;
                    case AllParams.OrientationDeflectionDirection:
                        item.Text = FrmMainInfor.OrientationDeflectionDirection.ToString();
                        break;
                    case AllParams.ErrOfRouteAngle:
                        item.Text = FrmMainInfor.ErrOfRouteAngle.ToString()+"°";
                        break;
                    case AllParams.NumberOfSatellites:
                        item.Text = FrmMainInfor.NumberOfSatellites;
                        break;
                    case AllParams.RSDValue:
                        item.Text = FrmMainInfor.RSDValue.ToString();
                        break;
                    case AllParams.AngleOfVelocityDirectionX:
                        item.Text = FrmMainInfor.XValueOfVelocityDirection.ToString() +"°";
                        break;
                    case AllParams.HeightOfCoverPipe:
                        // Adding Task.CurUnit directly to the string calls its ToString. The
                        // result matches the cases that call ToString explicitly.
                        item.Text = FrmMainInfor.HeightOfCoverPipe.ToString()+ Task.CurUnit;
                        break;
                    case AllParams.StartDepth:
                        item.Text = FrmMainInfor.StartDepth.ToString() + Task.CurUnit;
                        break;
                    case AllParams.AngleOfVelocityDirectionY:
                        item.Text =FrmMainInfor.YValueOfVelocityDirection.ToString() +"°";
                        break;
                    case AllParams.HeightOfSubstance:
                        item.Text = FrmMainInfor.HeightOfSubstance.ToString()+ Task.CurUnit;
                        break;
                    case AllParams.StopDepth:
                        item.Text = FrmMainInfor.StopDepth.ToString() + Task.CurUnit;
                        break;
                    case AllParams.AngleOfVelocityDirectionZ:
                        item.Text = FrmMainInfor.ZValueOfVelocityDirection.ToString() +"°";
                        break;
                    case AllParams.BuriedDepthOfSubstance:
                        // This entry's label says buried depth of substance, but it reads
                        // BurialDepthOfMeasurement.
                        item.Text = FrmMainInfor.BurialDepthOfMeasurement.ToString() + Task.CurUnit;
                        break;
                    case AllParams.HRecognitionRate:
                        item.Text = FrmMainInfor.HRecognitionRate.ToString();
                        break;
                    case AllParams.ZEharthPosition:
                        item.Text = FrmMainInfor.ZEharthPosition.ToString();
                        break;
                    case AllParams.Time:
                        // The suffix for Time and Velocity comes from Target applied to
                        // IFowTask.CurUnit, not from Task.CurUnit used elsewhere. These two can
                        // show different unit text.
                        item.Text = FrmMainInfor.Time+Target(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                        break;
                    case AllParams.VelocityAngle:
                        // VelocityAngle has no field of its own. It shows the same RouteAngle
                        // value as the RouteAngle case.
                        item.Text = FrmMainInfor.RouteAngle.ToString() +"°";
                        break;
                    case AllParams.EarthEastCoordinate:
                        item.Text = FrmMainInfor.EarthEast.ToString()+ Task.CurUnit;
                        break;
                    case AllParams.YEharthPosition:
                        item.Text = FrmMainInfor.YEharthPosition.ToString();
                        break;
                    case AllParams.Velocity:
                        item.Text = FrmMainInfor.Velocity.ToString() +Target(FCollector.DataStruct.IFlowSys.IFowTask.CurUnit);
                        break;
                    case AllParams.EarthNorthCoordinate:
                        item.Text = FrmMainInfor.EarthNorth.ToString()+ Task.CurUnit;
                        break;


                    case AllParams.XEharthPosition:
                        item.Text = FrmMainInfor.XEharthPosition.ToString();
                        break;
                    case AllParams.GroundBatteryConsuming:
                        item.Text = FrmMainInfor.GroundBatteryConsuming.ToString()+"Ah";
                        break;


                    case AllParams.ErrfOfVelocity:
                        item.Text = FrmMainInfor.ErrOfVelocity.ToString() + Task.CurUnit;
                        break;
                    case AllParams.SensorGain:
                        item.Text = FrmMainInfor.SensorGain.ToString();
                        break;
                    case AllParams.SensorRate:
                        item.Text = FrmMainInfor.SensorRate.ToString();
                        break;
                    case AllParams.AngleOfDeflection:
                        item.Text = FrmMainInfor.AngleOfDeflection.ToString()+"°";
                        break;
                    case AllParams.SensorTemperature:
                        item.Text = FrmMainInfor.SensorTemperature.ToString()+"℃";
                        break;
                    case AllParams.HardVersion:
                        item.Text = FrmMainInfor.HardVersion.ToString();
                        break;
                    case AllParams.SoftVersion:
                        item.Text = FrmMainInfor.SoftVersion.ToString();
                        break;

                    case AllParams.RouteAngleDifferece:
                        item.Text = FrmMainInfor.RouteAngleDifferece.ToString()+"°";
                        break;
                    case AllParams.YAcceleration1:
                        item.Text = FrmMainInfor.YAcceleration1.ToString()+"g";
                        break;
                    case AllParams.ZAcceleration1:
                        item.Text = FrmMainInfor.ZAcceleration1.ToString()+ "g";
                        break;
                    case AllParams.XAcceleration1:
                        item.Text = FrmMainInfor.XAcceleration1.ToString()+"g";
                        break;
                    case AllParams.Acceleration:
                        // Unlike the per-axis acceleration entries, which use "g", the combined
                        // acceleration is labelled in m/s^2.
                        item.Text = FrmMainInfor.Acceleration.ToString()+"m/s^2";
                        break;
                    case AllParams.AngleOfVelocityDirectionX1:
                        item.Text = FrmMainInfor.XValueOfAngleOfElocityDirection.ToString()+"°";
                        break;
                    case AllParams.AngleOfVelocityDirectionY1:
                        item.Text = FrmMainInfor.YValueOfAngleOfElocityDirection.ToString() + "°";
                        break;
                    case AllParams.AngleOfVelocityDirectionZ1:
                        item.Text = FrmMainInfor.ZValueOfAngleOfElocityDirection.ToString() + "°";
                        break;
                    case AllParams.CH1Current:
                        item.Text = FrmMainInfor.AD1Current + "uA";
                        break;
                    case AllParams.CH2Current:
                       
                        item.Text = FrmMainInfor.AD2Current + "uA";
                        break;
                    case AllParams.FourLinedistance:
                        // FourLinedistance is concatenated without ToString. Its default string
                        // form is what appears before the unit.
                        item.Text = FrmMainInfor.FourLinedistance + Task.CurUnit;
                        break;
                    case AllParams.FileName:
                        item.Text =FrmMainInfor.FileName;
                        break;
                    case AllParams.ProtityFactor:
                        item.Text = FrmMainInfor.ProtityFactor.ToString();
                        break;
                    case AllParams.F1phase:
                        item.Text = FrmMainInfor.AD1Phase.ToString()+"°";
                        break;
                    case AllParams.F2phase:
                        item.Text = FrmMainInfor.AD2Phase.ToString() + "°";
                        break;
                    case AllParams.HMaxSignal:
                        item.Text = FrmMainInfor.HMaxSignal.ToString()+"μA/m";
                        break;
                    case AllParams.MARKNUMBER:
                        item.Text = FrmMainInfor.Marknumber;
                        break;

                }
            }
        }
#endif
        /// <summary>
        /// This only marshals Updatewight onto the UI thread when called from another thread.
        /// Invoke blocks the caller until Updatewight has finished on the UI thread.
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.Updatewight));
            }
        }
        /// <summary>
        /// Disposing the viewer before the base call releases it before FormClosing subscribers
        /// run. A subscriber that touches infoViewer1 will see a disposed control. If a handler
        /// sets e.Cancel, the form stays open with its viewer already disposed.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            infoViewer1.Dispose();
            base.OnFormClosing(e);
          
        }
        #endregion
    }
}
