using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace FReport
{
	public partial class FlowResult : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ISheet AssignmentValueTCHES(IWorkbook hssfWorkbook, ISheet sheet)
		{
			int rowShift;
			string stationText;
			string titleText;
			IRichTextString richTextString;
			IFont hssfFont;
			IFont hssfFont2;
			float correctWaterLevel = 0f;
			float endWaterLevel = 0f;
			double meanWaterLevel = 0d;

			// The template is laid out for six transects, so rowShift is how many rows the table grew,
			// and 0 when it holds six or fewer; every fixed row below the per-transect rows (15, 16, 18) is shifted by
			// it. With 8 transects rowShift is 2 and the averages land on row 17.
			rowShift = Math.Max(lines.Count - 6, 0);
			try
			{
				int count;
				float maxVel;
				string dischargeText;
				string areaText;
				string widthText;
				try
				{
					string projectPath = IFlowSys.CurProjectPath;
					string extension = Path.GetExtension(projectPath).ToLower();
#if OTHER_REPORT_VERSION // reload of the task from the project file by another version's readers (ParseTime, ParseFixedText), which no part holds (the program has loaded the task already)
					if (extension == GetString(3778))
					{
						ParseTime(IFlowSys.IFowTask, projectPath);
					}
					else if (extension == GetString(3790))
					{
						ParseFixedText(IFlowSys.IFowTask, projectPath);
					}
#endif
					// Any failure in parsing the project file or the date only leaves the date off
					// the title row; the rest of the report still fills.
					DateTime measureDate = Convert.ToDateTime(IFlowSys.IFowTask.measureSiteInfo.MeasureDate);
					if (IFlowSys.iFlowTypeDsg == (FCollector.DataStruct.iFlowTypeDsg)1 || IFlowSys.CurrentLanguage == 1)
					{
						string dateText = measureDate.ToString(GetString(3968));
						string oldValue = sheet.GetRow(1).GetCell(0).ToString();
						// An empty MeasureDate appends nothing, so the template's label stays
						// alone instead of showing a default date.
						sheet.GetRow(1).GetCell(0).SetCellValue(oldValue + (IFlowSys.IFowTask.measureSiteInfo.MeasureDate == "" ? "" : dateText));
					}
					else
					{
						sheet.GetRow(1).GetCell(0).SetCellValue(sheet.GetRow(1).GetCell(0).ToString() + (IFlowSys.IFowTask.measureSiteInfo.MeasureDate == "" ? "" : measureDate.Year.ToString() + GetString(3974) + measureDate.Month.ToString() + GetString(3804) + measureDate.Day.ToString() + GetString(3814)));
					}
				}
				catch
				{
				}
				// lines must hold at least one transect here: the first start time and last end
				// time bound the survey. Empty lines throws and skips the whole table.
				sheet.GetRow(1).GetCell(12).SetCellValue(sheet.GetRow(1).GetCell(12).ToString() + lines[0].StartRecordTime.ToString(GetString(2468)));
				sheet.GetRow(1).GetCell(14).SetCellValue(sheet.GetRow(1).GetCell(14).ToString() + lines[lines.Count - 1].EndRecordTime.ToString(GetString(2468)));
				sheet.GetRow(3).GetCell(0).SetCellValue(sheet.GetRow(3).GetCell(0).ToString() + IFlowSys.IFowTask.ParaSet.Dadcp.ToString() + GetString(3890));
				// When that command key is present, the profile settings are reported as invalid
				// instead of read from the device configuration.
				if (IFlowSys.SendCMD.Contains(GetString(3880)))
				{
					sheet.GetRow(3).GetCell(3).SetCellValue(sheet.GetRow(3).GetCell(3).ToString() + InvalidValueText());
					sheet.GetRow(3).GetCell(5).SetCellValue(sheet.GetRow(3).GetCell(5).ToString() + InvalidValueText());
					sheet.GetRow(3).GetCell(7).SetCellValue(sheet.GetRow(3).GetCell(7).ToString() + InvalidValueText());
					sheet.GetRow(3).GetCell(12).SetCellValue(sheet.GetRow(3).GetCell(12).ToString() + InvalidValueText());
					sheet.GetRow(3).GetCell(14).SetCellValue(sheet.GetRow(3).GetCell(14).ToString() + InvalidValueText());
				}
				else
				{
					// The water profile settings of the line's ping (its fixed leader).
					ADPDS_Fix_FixLeader leader = curLine.CurIflowInfo.OriADPData.FixedLeader;
					sheet.GetRow(3).GetCell(3).SetCellValue(sheet.GetRow(3).GetCell(3).ToString() + leader.WaterLayerCount.ToString());
					sheet.GetRow(3).GetCell(5).SetCellValue(sheet.GetRow(3).GetCell(5).ToString() + leader.WaterLayerThickness.ToString());
					sheet.GetRow(3).GetCell(7).SetCellValue(sheet.GetRow(3).GetCell(7).ToString() + leader.BlindRange.ToString());
					sheet.GetRow(3).GetCell(12).SetCellValue(sheet.GetRow(3).GetCell(12).ToString() + leader.WaterMode);
#if OTHER_REPORT_VERSION // the bottom-track mode of another version's FSurveyLine.DeviceInfo, which 035's fixed leader does not hold
					sheet.GetRow(3).GetCell(14).SetCellValue(sheet.GetRow(3).GetCell(14).ToString() + curLine.DeviceInfo.Config.BottomTrack.Mode);
#endif
				}
				sheet.GetRow(3).GetCell(9).SetCellValue(sheet.GetRow(3).GetCell(9).ToString() + IFlowSys.IFowTask.ParaSet.Dadcp.ToString());
				count = lines.Count;
				SpeedList.Clear();
				maxVel = 0f;
				// Rows must be inserted before the loop writes rows 9 onward, or transects beyond
				// the template's capacity would hit missing rows.
				sheet = AddRow(sheet, count);
				for (int i = 0; i < count; i++)
				{
					FSurveyLine line = lines[i];
					sheet.GetRow(9 + i).GetCell(0).SetCellValue((i + 1).ToString());
					string startBankText = line.BackPara.Leftstart == 1 ? LeftBankText() : RightBankText();
					sheet.GetRow(9 + i).GetCell(1).SetCellValue(startBankText);
					sheet.GetRow(9 + i).GetCell(2).SetCellValue(line.StartRecordTime.ToString(GetString(2468)));
					sheet.GetRow(9 + i).GetCell(3).SetCellValue(DepthProcess(line.BackPara.Dist[0].ToString(GetString(3276))));
					sheet.GetRow(9 + i).GetCell(4).SetCellValue(line.EndRecordTime.ToString(GetString(2468)));
					sheet.GetRow(9 + i).GetCell(5).SetCellValue(DepthProcess(line.BackPara.Dist[1].ToString(GetString(3276))));
					sheet.GetRow(9 + i).GetCell(6).SetCellValue(line.summaryResult.result.Time.ToString());
					// A new style and font are created for every transect, so the workbook's style
					// count grows with the number of transects.
					ICellStyle cellStyle = hssfWorkbook.CreateCellStyle();
					cellStyle.WrapText = true;
					cellStyle.VerticalAlignment = VerticalAlignment.Center;
					cellStyle.BorderTop = BorderStyle.Medium;
					cellStyle.BorderBottom = BorderStyle.Medium;
					cellStyle.BorderLeft = BorderStyle.Medium;
					cellStyle.BorderRight = BorderStyle.Medium;
					IFont hssfFont3 = hssfWorkbook.CreateFont();
					hssfFont3.FontHeightInPoints = 8d;
					hssfFont3.FontName = GetString(2050);
					cellStyle.SetFont(hssfFont3);
					sheet.GetRow(9 + i).GetCell(7).CellStyle = cellStyle;
					sheet.GetRow(9 + i).GetCell(7).SetCellValue(line.FileName);
					dischargeText = DischargeProcess(line.summaryResult.result.QTotal.ToString(GetString(3276)));
					areaText = DischargeProcess(line.summaryResult.result.SArea.ToString(GetString(3276)));
					sheet.GetRow(9 + i).GetCell(8).SetCellValue(dischargeText);
					sheet.GetRow(9 + i).GetCell(9).SetCellValue(areaText);
					// Mean velocity is discharge over area, computed from the already rounded
					// strings so the sheet agrees with itself; 120.5 over 80.3 gives about 1.50.
					// Zero or negative area gives 0 instead of a division error.
					float speed = (Convert.ToSingle(areaText) > 0f) ? (Convert.ToSingle(dischargeText) / Convert.ToSingle(areaText)) : 0f;
					string speedText = FlowSpeedProcess(speed.ToString(GetString(3276)));
					sheet.GetRow(9 + i).GetCell(10).SetCellValue(speedText);
					// The list is cleared above and filled here so AverageLineDataTCHES sees
					// exactly one speed per written row, in row order.
					SpeedList.Add(float.Parse(speedText));
					maxVel = line.summaryResult.VelWaterMax;
					sheet.GetRow(9 + i).GetCell(11).SetCellValue(FlowSpeedProcess(maxVel.ToString(GetString(3276))));
					widthText = WidthProcess(line.summaryResult.result.Wide.ToString(GetString(3276)));
					// Mean depth is area over width; a width of zero gives infinity or NaN here
					// rather than an exception.
					sheet.GetRow(9 + i).GetCell(12).SetCellValue(DepthProcess((Convert.ToSingle(areaText) / Convert.ToSingle(widthText)).ToString(GetString(3276))));
					if (line.summaryResult.WaterDepthMax > 0f)
					{
						sheet.GetRow(9 + i).GetCell(13).SetCellValue(DepthProcess(line.summaryResult.WaterDepthMax.ToString(GetString(3276))));
					}
					else
					{
						// A maximum depth of zero or less is treated as missing and shown as a
						// placeholder text.
						sheet.GetRow(9 + i).GetCell(13).SetCellValue(GetString(2334));
					}
					sheet.GetRow(9 + i).GetCell(14).SetCellValue(widthText);
				}
				AverageLineDataTCHES(sheet, count);
				// Averages are read from meanData, which must be filled by AverageLineDataTCHES
				// just before.
				sheet.GetRow(15 + rowShift).GetCell(8).SetCellValue(DischargeProcess(meanData.meanFlow.ToString()));
				sheet.GetRow(15 + rowShift).GetCell(9).SetCellValue(DischargeProcess(meanData.meanArea.ToString()));
				sheet.GetRow(15 + rowShift).GetCell(10).SetCellValue(FlowSpeedProcess(meanData.meanVel.ToString()));
				sheet.GetRow(15 + rowShift).GetCell(11).SetCellValue(FlowSpeedProcess(meanData.maxVel.ToString()));
				sheet.GetRow(15 + rowShift).GetCell(12).SetCellValue(DepthProcess(meanData.meanDepth.ToString(GetString(3276))));
				sheet.GetRow(15 + rowShift).GetCell(13).SetCellValue(DepthProcess(meanData.maxDepth.ToString(GetString(3276))));
				sheet.GetRow(15 + rowShift).GetCell(14).SetCellValue(WidthProcess(meanData.width.ToString()));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// The station name is wrapped in the same marker string on both sides, and this part
			// gets its own font below.
			stationText = GetString(3840) + txtStation.Text + GetString(3840);
			// Only spaces are trimmed from the template title, not tabs or line breaks.
			titleText = sheet.GetRow(0).GetCell(0).ToString().Trim(new char[] { ' ' });
			richTextString = hssfWorkbook.GetCreationHelper().CreateRichTextString(stationText + titleText);
			hssfFont = hssfWorkbook.CreateFont();
			hssfFont.FontHeightInPoints = 12d;
			hssfFont.FontName = GetString(2050);
			hssfFont.IsBold = true;
			// Fonts are applied by character range: the station part, up to stationText.Length, is bold
			// and underlined; the template's title after it is bold only.
			richTextString.ApplyFont(stationText.Length, richTextString.Length, hssfFont);
			hssfFont2 = hssfWorkbook.CreateFont();
			hssfFont2.FontHeightInPoints = 12d;
			hssfFont2.FontName = GetString(2050);
			hssfFont2.IsBold = true;
			hssfFont2.Underline = FontUnderlineType.Single;
			richTextString.ApplyFont(0, stationText.Length, hssfFont2);
			sheet.GetRow(0).GetCell(0).SetCellValue(richTextString);

			sheet.GetRow(1).GetCell(3).SetCellValue(sheet.GetRow(1).GetCell(3).ToString() + txtWeather.Text);
			sheet.GetRow(1).GetCell(5).SetCellValue(sheet.GetRow(1).GetCell(5).ToString() + txtWind.Text);
			sheet.GetRow(1).GetCell(7).SetCellValue(sheet.GetRow(1).GetCell(7).ToString() + txtNum.Text);
			sheet.GetRow(1).GetCell(9).SetCellValue(sheet.GetRow(1).GetCell(9).ToString() + IFlowSys.IFowTask.measureSiteInfo.InstallationMethod);
			sheet.GetRow(2).GetCell(0).SetCellValue(sheet.GetRow(2).GetCell(0).ToString() + txtSpeed.Text);
			sheet.GetRow(2).GetCell(3).SetCellValue(sheet.GetRow(2).GetCell(3).ToString() + txtEquipNo.Text);
			sheet.GetRow(2).GetCell(5).SetCellValue(sheet.GetRow(2).GetCell(5).ToString() + txtFirmVer.Text);
			sheet.GetRow(2).GetCell(7).SetCellValue(sheet.GetRow(2).GetCell(7).ToString() + txtSoftVer.Text);
			sheet.GetRow(2).GetCell(9).SetCellValue(sheet.GetRow(2).GetCell(9).ToString() + txtGPS.Text);
			sheet.GetRow(2).GetCell(12).SetCellValue(sheet.GetRow(2).GetCell(12).ToString() + txtHDT.Text);
			sheet.GetRow(2).GetCell(14).SetCellValue(sheet.GetRow(2).GetCell(14).ToString() + txtDepthVer.Text);

			try
			{
				float startLevel = Convert.ToSingle(numStartWaterLevel.Value);
				// Levels are entered in the current display unit and converted by the unit ratio
				// before writing.
				startLevel = (float)ConvertByUnit(startLevel, GetUnitRatio(IFlowSys.IFowTask.CurUnit));
				sheet.GetRow(4).GetCell(0).SetCellValue(sheet.GetRow(4).GetCell(0).ToString() + startLevel.ToString(GetString(3846)) + GetString(3890));
				correctWaterLevel = Convert.ToSingle(numCorrectWaterLevel.Value);
				correctWaterLevel = (float)ConvertByUnit(correctWaterLevel, GetUnitRatio(IFlowSys.IFowTask.CurUnit));
				sheet.GetRow(4).GetCell(12).SetCellValue(sheet.GetRow(4).GetCell(12).ToString() + correctWaterLevel.ToString(GetString(3846)) + GetString(3890));
				endWaterLevel = Convert.ToSingle(numEndWaterLevel.Value);
				endWaterLevel = (float)ConvertByUnit(endWaterLevel, GetUnitRatio(IFlowSys.IFowTask.CurUnit));
				sheet.GetRow(4).GetCell(4).SetCellValue(sheet.GetRow(4).GetCell(4).ToString() + endWaterLevel.ToString(GetString(3846)) + GetString(3890));
				// The mean level is the average of start and end level, rounded to two places;
				// 10.25 and 10.37 give 10.31. The corrected level is not part of it.
				meanWaterLevel = Math.Round((double)(Convert.ToDecimal(startLevel) + Convert.ToDecimal(endWaterLevel)) / 2d, 2);
				sheet.GetRow(4).GetCell(8).SetCellValue(sheet.GetRow(4).GetCell(8).ToString() + meanWaterLevel.ToString(GetString(3846)) + GetString(3890));
				// Remarks and sign-off rows also sit below the transect table, so they use the
				// same rowShift.
				sheet.GetRow(16 + rowShift).GetCell(0).SetCellValue(sheet.GetRow(16 + rowShift).GetCell(0).ToString() + txtRemark.Text);
				sheet.GetRow(18 + rowShift).GetCell(1).SetCellValue(txtOperator.Text);
				sheet.GetRow(18 + rowShift).GetCell(7).SetCellValue(txtExamination.Text);
				sheet.GetRow(18 + rowShift).GetCell(12).SetCellValue(txtAuthorize.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			return sheet;
		}
	}
}
