using System;
using System.Windows.Forms;
using iHCollector.DataStruct;
using iHCollector.Functions;

namespace solviRio.SystemSet
{
    /// <summary>
    /// The project-file half of the parameter form: the command set of the open project is shown,
    /// and the values of a serial-port section are written back where GetValue reads them.
    /// </summary>
    public partial class UserParamForm : Form
    {
        /// <summary>
        /// Takes a copy of the project's command set (iHFlowSys.Command, loaded with the project),
        /// so the form never edits the project's own object before OK.
        /// </summary>
        private void GetValueByProjectFile()
        {
            this.iflowSendCMD = iHFlowSys.Command == null ? new iHFlowCommand(true) : (iHFlowCommand)iHFlowSys.Command.Clone();
            if (this.line != null)
                this.LevelType = this.line.BackParam.LevelType.ToString();
        }

        /// <summary>
        /// Writes the keys that GetValue reads back, under the given section of the same file.
        /// </summary>
        private void WriteValue(string section)
        {
            FCollector.Functions.LastConfig lastConfig = new FCollector.Functions.LastConfig(System.IO.Directory.GetCurrentDirectory() + "solviRioConfig.ini");
            lastConfig.INIWriteValue(section, "Code", this.iflowSendCMD.Code);
            lastConfig.INIWriteValue(section, "Max_PDOP", this.iflowSendCMD.MaxPDOP);
            lastConfig.INIWriteValue(section, "Mode", this.iflowSendCMD.Mode);
            lastConfig.INIWriteValue(section, "Code_Epoch_Interval", this.iflowSendCMD.CodeEpochInterval);
            lastConfig.INIWriteValue(section, "Residual_Rtk", this.iflowSendCMD.Residual_Rtk);
            lastConfig.INIWriteValue(section, "Interval", this.iflowSendCMD.Interval);
            lastConfig.INIWriteValue(section, "Position_Epoch_Interval", this.iflowSendCMD.PositionEpochInterval);
            lastConfig.INIWriteValue(section, "Residual_Network", this.iflowSendCMD.Residual_Network);
            lastConfig.INIWriteValue(section, "Sensitivity", this.iflowSendCMD.Sensitivity);
            lastConfig.INIWriteValue(section, "BubbleType", this.iflowSendCMD.BubbleType);
            lastConfig.INIWriteValue(section, "Max_Accuracy", this.iflowSendCMD.MaxAccuracy);
            lastConfig.INIWriteValue(section, "Min_Effec_Sats", this.iflowSendCMD.MinEffecSats);
            lastConfig.INIWriteValue(section, "Reciever_Elevation_CutOff_Angle", this.iflowSendCMD.ReceiverElevationCutoffAngle);
            lastConfig.INIWriteValue(section, "Max_Min_Effec_Sats", this.iflowSendCMD.MaxMinEffecSats);
            lastConfig.INIWriteValue(section, "Gross_Error_Detection", this.iflowSendCMD.GrossErrorDetection);
            lastConfig.INIWriteValue(section, "BubbleSensitiveArea", this.iflowSendCMD.BubbleSensitiveArea);
            lastConfig.INIWriteValue(section, "Min_Gross_Err_Det_Sats", this.iflowSendCMD.MinGrossErrDetSats);
            lastConfig.INIWriteValue(section, "Epoch_Interval", this.iflowSendCMD.EpochInterval);
            lastConfig.INIWriteValue(section, "Min_Ele_Sats", this.iflowSendCMD.Min_Ele_Sats);
            lastConfig.INIWriteValue(section, "Differential_Data_Port", this.iflowSendCMD.DifferentialDataPort);
            lastConfig.INIWriteValue(section, "PDOP_Switch", this.iflowSendCMD.PDOP_Switch);
            lastConfig.INIWriteValue(section, "MaxSDNE", this.iflowSendCMD.MaxSdne);
            lastConfig.INIWriteValue(section, "MaxSDNE1", this.iflowSendCMD.MaxSdne1);
            lastConfig.INIWriteValue(section, "MaxSDNE2", this.iflowSendCMD.MaxSdne2);
            lastConfig.INIWriteValue(section, "MaxSDNE3", this.iflowSendCMD.MaxSdne3);
            lastConfig.INIWriteValue(section, "LevelTypeBB", this.iflowSendCMD.LevelTypeBB);
            lastConfig.INIWriteValue(section, "Velocity", this.iflowSendCMD.Velocity ?? "");
            lastConfig.INIWriteValue(section, "SatDataWriteInterval", this.iflowSendCMD.SatDataWriteInterval ?? "");
            lastConfig.INIWriteValue(section, "LevelType", this.cbLevel.SelectedIndex.ToString());
        }

        /// <summary>
        /// The depth boxes hold values in the display length unit: their upper limits (set in
        /// metres by the designer) are carried over to that unit.
        /// </summary>
        private void InitPataByUnitType()
        {
            HLengthUnit unit = GetLengthUnit(iHFlowSys.CurUnit);
            this.numADCPDepth.Maximum = (decimal)ConvertLengthUnit((double)this.numADCPDepth.Maximum, unit);
            this.numTransducerDepth.Maximum = (decimal)ConvertLengthUnit((double)this.numTransducerDepth.Maximum, unit);
        }

        private static HLengthUnit GetLengthUnit(UnitSystem unit)
        {
            return UnitConvert.GetLengthUnit(unit);
        }

        /// <summary>Metres to the given length unit.</summary>
        private static double ConvertLengthUnit(double value, HLengthUnit unit)
        {
            return iHFlowUnit.ChangeLengthUnit(value, unit);
        }

        private static HSpeedUnit GetSpeedUnit(UnitSystem unit)
        {
            return unit.Speedunit;
        }

        /// <summary>Metres per second to the given speed unit.</summary>
        private static double ConvertSpeedUnit(double value, HSpeedUnit unit)
        {
            return iHFlowUnit.ChangeSpeedUnit(value, unit);
        }

        /// <summary>In the designer the interval list is built once the form is shown.</summary>
        private void dz(object sender, EventArgs e)
        {
            Shown -= new EventHandler(dz);
            Update();
        }
    }
}
