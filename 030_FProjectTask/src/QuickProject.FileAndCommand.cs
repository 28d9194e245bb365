/*
 * Supports a form that sets up a measurement project by turning command text, file names and
 * stored settings into control values and device commands. ParseMsNum reads a measurement number
 * from "MS,n" text and clamps it with NormalizeMsNum, and ParseMaxFileNumberFromContent finds the
 * highest file number in a text. Choosing a folder stores it in IFlowSys and the ini file, then
 * UpdateFilePreviewInfo builds the preview path that tbxProjectFileName_TextChanged later
 * rewrites. The depth checkbox and numeric box both write iflowSendCMD.SetValue, while the
 * checkbox and EZToDataOutParams keep the checkbox and the EZ sensor-depth flag in step.
 */
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FProjectTask
{
	public partial class QuickProject : Form
	{
		/// <summary>
		/// Returns -1 for blank text or text that is not "MS," plus one to three digits (case
		/// ignored), otherwise the clamped number; "ms,0" gives 1, while "MS,1000" gives -1 because
		/// four digits fail the pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ParseMsNum(object msCmd)
		{
			string cmdText = Convert.ToString(msCmd);
			if (string.IsNullOrWhiteSpace(cmdText))
			{
				return -1;
			}
			Match match = Regex.Match(cmdText, "^MS,(\\d{1,3})$", RegexOptions.IgnoreCase);
			if (!match.Success)
			{
				return -1;
			}
			int msNum;
			if (!int.TryParse(match.Groups[1].Value, out msNum))
			{
				return -1;
			}
			// Three digits cannot exceed 999, so here the clamp only changes 0 into 1.
			return QuickProject.NormalizeMsNum(msNum);
		}

		/// <summary>
		/// Clamps into 1..999, so -5 becomes 1 and 1200 becomes 999.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int NormalizeMsNum(int msNum)
		{
			if (msNum < 1)
			{
				return 1;
			}
			if (msNum > 999)
			{
				return 999;
			}
			return msNum;
		}

		/// <summary>
		/// Returns the largest number between "_" and ".mdb" among names shaped like three digits,
		/// underscore, digits, or -1 if none; "001_3.mdb 002_12.mdb" gives 12.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int ParseMaxFileNumberFromContent(string content)
		{
			if (string.IsNullOrEmpty(content))
			{
				return -1;
			}
			int maxNumber = -1;
			foreach (Match match in Regex.Matches(content, "\\d{3}_(\\d+)\\.mdb", RegexOptions.IgnoreCase))
			{
				int fileNumber;
				// Digit runs too long for an int fail TryParse and are skipped.
				if (int.TryParse(match.Groups[1].Value, out fileNumber) && fileNumber > maxNumber)
				{
					maxNumber = fileNumber;
				}
			}
			return maxNumber;
		}

		/// <summary>
		/// Last edge 1 puts index 1 of each pair into the start controls and selects edge entry 0,
		/// while any other value uses index 0 for start; NumericUpDown throws if a value falls
		/// outside its Minimum and Maximum.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitStartEdgeSet()
		{
			if (IFlowSys.LastEdgeValue == 1)
			{
				this.cmbStartEdge.SelectedIndex = 0;
				this.numStartDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[1]);
				this.numEndDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[0]);
				this.numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[1]);
				this.numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[0]);
				// Discharge method, edge depth and alpha are loaded only for soft type 1.
				if (this.iFlowSoftType == 1)
				{
					this.cbFlowCaculate.SelectedIndex = IFlowSys.DischargeMethod;
					this.numStartDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[1]);
					this.numEndDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[0]);
					this.numStartType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[1]);
					this.numEndType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[0]);
				}
			}
			else
			{
				this.cmbStartEdge.SelectedIndex = 1;
				this.numStartDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[0]);
				this.numEndDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[1]);
				this.numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[0]);
				this.numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[1]);
				if (this.iFlowSoftType == 1)
				{
					this.cbFlowCaculate.SelectedIndex = IFlowSys.DischargeMethod;
					this.numStartDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[0]);
					this.numEndDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[1]);
					this.numStartType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[0]);
					this.numEndType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[1]);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.SelectedPath = this.filePath;
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.tbxFilePath.Text = folderBrowserDialog.SelectedPath;
				this.filePath = folderBrowserDialog.SelectedPath;
				IFlowSys.FileHistoryPath = folderBrowserDialog.SelectedPath;
				// The chosen folder is written to iFlowConfig.ini beside the executable, under
				// section iFlowPara and key ProjectPath.
				new LastConfig(Application.StartupPath + "\\iFlowConfig.ini").INIWriteValue("iFlowPara", "ProjectPath", IFlowSys.FileHistoryPath.ToString());
				this.UpdateFilePreviewInfo();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFilePreviewInfo()
		{
			// With project "P", spacer "#", next number 3 and folder "C:\d", the preview becomes
			// "C:\d\P#3_-#1.mdb".
			this.measureNum = GetNextMeasureNum(this.iFlowProjectName, this.spacer, this.filePath);
			this.FileName = this.iFlowProjectName + this.spacer + this.measureNum.ToString();
			// The "-" segment plus spacer and "1.mdb" form the exact ending that
			// tbxProjectFileName_TextChanged searches for.
			string middleSegment = "-";
			string previewPath = string.Concat(new string[]
			{
				this.filePath,
				"\\",
				this.FileName,
				"_",
				middleSegment,
				this.spacer,
				"1.mdb"
			});
			this.tbxProjectFileName.Text = this.FileName;
			this.tbxFileScan.Text = previewPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbxProjectFileName_TextChanged(object sender, EventArgs e)
		{
			// An empty name, or a preview without a backslash, leaves the preview unchanged.
			if (string.Compare(this.tbxProjectFileName.Text, "") != 0)
			{
				string path = this.tbxFileScan.Text;
				if (path.Contains("\\"))
				{
					string ending = "_-" + this.spacer + "1.mdb";
					string[] pathParts = path.Split(new char[] { '\\' });
					if (pathParts != null)
					{
						if (pathParts.Length != 0)
						{
							for (int j = 0; j < pathParts.Length; j++)
							{
								// The example file name (the segment after position 0 that ends as
								// UpdateFilePreviewInfo ends it) takes the typed project name in
								// front of its ending; when no such segment exists the path is
								// rebuilt unchanged.
								if (pathParts[j].EndsWith(ending) && j > 0)
								{
									pathParts[j] = this.tbxProjectFileName.Text + ending;
									break;
								}
							}
							// Joins the parts again with backslashes, keeping the first part as
							// the root.
							for (int i = 0; i < pathParts.Length; i++)
							{
								if (i == 0)
								{
									path = pathParts[i];
								}
								else
								{
									path = path + "\\" + pathParts[i];
								}
							}
							this.tbxFileScan.Text = path;
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chkTransducerDepthFromSensor_CheckedChanged(object sender, EventArgs e)
		{
			// Metres are scaled by LenTimes and 10 and left-padded to five characters, so 1.5 with
			// LenTimes 1 gives "*SET,S,D,00015".
			double scaledDepth = (double)this.nudTransducerDepthSet.Value * IFlowSys.IFowTask.CurUnit.LenTimes * 10.0;
			string depthText = scaledDepth.ToString();
			if (!this.chkTransducerDepthFromSensor.Checked)
			{
				this.nudTransducerDepthSet.Enabled = true;
				this.iflowSendCMD.SetValue = "*SET,S,D," + depthText.PadLeft(5, '0');
			}
			else
			{
				this.nudTransducerDepthSet.Enabled = false;
				this.iflowSendCMD.SetValue = "*SET,S,D,Head";
			}
			// Index 3 of the EZ command, its sensor-depth flag (the one EZToDataOutParams reads),
			// is set to '1' for sensor depth or '0' for a fixed depth, so the flag always matches the
			// checkbox.
			this.iflowSendCMD.EZ = this.GetStrReplace(this.iflowSendCMD.EZ, 3, this.chkTransducerDepthFromSensor.Checked ? '1' : '0');
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetStrReplace(string strCMD, int index, char value)
		{
			char[] chars = strCMD.ToCharArray();
			chars[index] = value;
			return new string(chars);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EZToDataOutParams(string EZCommand)
		{
			string ezDigits = this.GetStrFromCommand(EZCommand);
			if (ezDigits[1] == '1')
			{
				this.chkTransducerDepthFromSensor.Checked = true;
			}
			else
			{
				this.chkTransducerDepthFromSensor.Checked = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetStrFromCommand(string strCMD)
		{
			if (strCMD != string.Empty)
			{
				char[] chars = strCMD.ToCharArray();
				int startIndex = 0;
				for (int i = 0; i < chars.Length; i++)
				{
					int digit;
					if (int.TryParse(chars[i].ToString(), out digit))
					{
						startIndex = i;
						break;
					}
				}
				return strCMD.Substring(startIndex);
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void nudTransducerDepthSet_Leave(object sender, EventArgs e)
		{
			// Blank text is reset to 0 first, so Value holds a defined depth.
			if (string.IsNullOrEmpty(this.nudTransducerDepthSet.Text))
			{
				this.nudTransducerDepthSet.Value = decimal.Zero;
				this.nudTransducerDepthSet.Text = "0";
			}
			float transducerDepth = (float)this.nudTransducerDepthSet.Value;
			transducerDepth = (float)((double)transducerDepth * IFlowSys.IFowTask.CurUnit.LenTimes);
			// The scaled depth is stored in ParaSet.Dadcp, and the command sends ten times it,
			// padded to five characters as the checkbox handler does.
			IFlowSys.IFowTask.ParaSet.Dadcp = transducerDepth;
			this.iflowSendCMD.SetValue = "*SET,S,D," + Convert.ToDouble(transducerDepth * 10f).ToString().PadLeft(5, '0');
		}
	}
}
