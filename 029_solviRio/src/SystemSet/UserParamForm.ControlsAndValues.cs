/*
 * Restricts which parameter controls the user can edit, and loads saved receiver parameters from
 * one INI section into the form's command object. ControlEnable works group box by group box,
 * disabling each control unless its Tag is on that group's list. GetValue fills iflowSendCMD and
 * LevelType with one LoadLastPara call per key.
 */
using FCollector.Functions;
using iHCollector.DataStruct;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
	public partial class UserParamForm : Form
	{
		/// <summary>
		/// Only ever sets Enabled to false, so a spared control keeps whatever state it already had
		/// and nothing here re-enables it. Every control in the four group boxes must have a
		/// non-null Tag, since Tag.ToString() is called on it.
		/// </summary>
		private void ControlEnable()
		{
			// Everything in gbParam is disabled, with no Tag check.
			foreach (Control control in this.gbParam.Controls)
			{
				control.Enabled = false;
			}
			// Controls tagged "1" through "5" are left as they were in this group.
			foreach (Control control in this.gbEnvironment.Controls)
			{
				if (control.Tag.ToString() != "1" && control.Tag.ToString() != "2" && control.Tag.ToString() != "3" && control.Tag.ToString() != "4" && control.Tag.ToString() != "5")
				{
					control.Enabled = false;
				}
			}
			// This list lacks "3", so a control tagged "3" is disabled in gbEnable but left alone
			// in gbEnvironment.
			foreach (Control control in this.gbEnable.Controls)
			{
				if (control.Tag.ToString() != "1" && control.Tag.ToString() != "2" && control.Tag.ToString() != "4" && control.Tag.ToString() != "5")
				{
					control.Enabled = false;
				}
			}
			// Only Tag "1" is spared in gbAdvanced.
			foreach (Control control in this.gbAdvanced.Controls)
			{
				if (control.Tag.ToString() != "1")
				{
					control.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Each property gets the value stored under its key in the given section, so the key
		/// strings must match the INI file exactly.
		/// </summary>
		private void GetValue(string section)
		{
			LastConfig lastConfig = new LastConfig(System.IO.Directory.GetCurrentDirectory() + "solviRioConfig.ini");
			this.iflowSendCMD.Code = lastConfig.LoadLastPara(null, section, "Code");
			this.iflowSendCMD.MaxPDOP = lastConfig.LoadLastPara(null, section, "Max_PDOP");
			this.iflowSendCMD.Mode = lastConfig.LoadLastPara(null, section, "Mode");
			this.iflowSendCMD.CodeEpochInterval = lastConfig.LoadLastPara(null, section, "Code_Epoch_Interval");
			this.iflowSendCMD.Residual_Rtk = lastConfig.LoadLastPara(null, section, "Residual_Rtk");
			this.iflowSendCMD.Interval = lastConfig.LoadLastPara(null, section, "Interval");
			this.iflowSendCMD.PositionEpochInterval = lastConfig.LoadLastPara(null, section, "Position_Epoch_Interval");
			this.iflowSendCMD.Residual_Network = lastConfig.LoadLastPara(null, section, "Residual_Network");
			this.iflowSendCMD.Sensitivity = lastConfig.LoadLastPara(null, section, "Sensitivity");
			this.iflowSendCMD.BubbleType = lastConfig.LoadLastPara(null, section, "BubbleType");
			this.iflowSendCMD.MaxAccuracy = lastConfig.LoadLastPara(null, section, "Max_Accuracy");
			this.iflowSendCMD.MinEffecSats = lastConfig.LoadLastPara(null, section, "Min_Effec_Sats");
			this.iflowSendCMD.ReceiverElevationCutoffAngle = lastConfig.LoadLastPara(null, section, "Reciever_Elevation_CutOff_Angle");
			this.iflowSendCMD.MaxMinEffecSats = lastConfig.LoadLastPara(null, section, "Max_Min_Effec_Sats");
			this.iflowSendCMD.GrossErrorDetection = lastConfig.LoadLastPara(null, section, "Gross_Error_Detection");
			this.iflowSendCMD.BubbleSensitiveArea = lastConfig.LoadLastPara(null, section, "BubbleSensitiveArea");
			this.iflowSendCMD.MinGrossErrDetSats = lastConfig.LoadLastPara(null, section, "Min_Gross_Err_Det_Sats");
			this.iflowSendCMD.EpochInterval = lastConfig.LoadLastPara(null, section, "Epoch_Interval");
			this.iflowSendCMD.Min_Ele_Sats = lastConfig.LoadLastPara(null, section, "Min_Ele_Sats");
			this.iflowSendCMD.DifferentialDataPort = lastConfig.LoadLastPara(null, section, "Differential_Data_Port");
			this.iflowSendCMD.PDOP_Switch = lastConfig.LoadLastPara(null, section, "PDOP_Switch");
			this.iflowSendCMD.MaxSdne = lastConfig.LoadLastPara(null, section, "MaxSDNE");
			this.iflowSendCMD.MaxSdne1 = lastConfig.LoadLastPara(null, section, "MaxSDNE1");
			this.iflowSendCMD.MaxSdne2 = lastConfig.LoadLastPara(null, section, "MaxSDNE2");
			this.iflowSendCMD.MaxSdne3 = lastConfig.LoadLastPara(null, section, "MaxSDNE3");
			this.iflowSendCMD.LevelTypeBB = lastConfig.LoadLastPara(null, section, "LevelTypeBB");
			this.iflowSendCMD.Velocity = lastConfig.LoadLastPara(null, section, "Velocity");
			// Only Velocity and SatDataWriteInterval are turned from null into an empty string.
			// The other properties keep whatever LoadLastPara returns, null included.
			if (this.iflowSendCMD.Velocity == null)
			{
				this.iflowSendCMD.Velocity = "";
			}
			this.iflowSendCMD.SatDataWriteInterval = lastConfig.LoadLastPara(null, section, "SatDataWriteInterval");
			if (this.iflowSendCMD.SatDataWriteInterval == null)
			{
				this.iflowSendCMD.SatDataWriteInterval = "";
			}
			// LevelType is stored on the form itself rather than on iflowSendCMD.
			this.LevelType = lastConfig.LoadLastPara(null, section, "LevelType");
		}
	}
}
