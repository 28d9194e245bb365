/*
 * Refreshes the parameter panel whenever a survey line reports a new current flow record, filling
 * one display row per selected item from that record, its optional result data and its instrument
 * info. The handler sets the thread culture, stores the sender in surveyLine, settles the ping
 * count and IFlowSys.CurPing, sets kpFlag and the surface display, and scans the GNSS entries for
 * position and heading before the row loop. Each row is picked by comparing its SelectedInfo name
 * with resource strings, and writes text, and often a color, into the infoList entry at the same
 * index. Most numeric rows show values above 32765 or below -32765 as blank text, and the viewer
 * is redrawn once at the end.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey
{
	public partial class ParameterForm : BaseInfoViewer
	{
		/// <summary>
		/// Keeps the handler from being inlined, so MethodBase.GetCurrentMethod in the two catch
		/// blocks reports this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo flowInfo)
		{
			// Sets the culture on every call, so each later ToString and date format follows the
			// selected language. CurrentLanguage 0 picks the culture name from ResString(5322);
			// any other value picks it from ResString(5314).
			Thread.CurrentThread.CurrentCulture = new CultureInfo((string)(IFlowSys.CurrentLanguage == 0 ? ResString(5322) : ResString(5314)));
			FSurveyLine fSurveyLine = sender as FSurveyLine;
			ADPInfo aDPInfo = new ADPInfo();
			if (fSurveyLine == null)
			{
				return;
			}
			// The sender is stored before the current-record check, so surveyLine changes even
			// when the handler then leaves without touching any row.
			surveyLine = fSurveyLine;
			// With no current record, the handler returns here and every row keeps its previous
			// text and color.
			if (GetCurrentValue(fSurveyLine) == null)
			{
				return;
			}
			ResultData resultData = new ResultData();
			// resultData is left null when the current record has no result. Rows that read it
			// are then passed over and keep their previous text.
			if (GetResult(GetCurrentValue(fSurveyLine)) == null)
			{
				resultData = null;
			}
			else
			{
				resultData = (ResultData)GetResult(GetCurrentValue(fSurveyLine));
			}
			// pingNum starts as the line's DataCount. Later flow rows compare it with CurPing + 1
			// to tell whether the shown record is the last ping.
			int pingNum = fSurveyLine.DataCount;
			if (fSurveyLine.iFlowRecordList.Count > 0)
			{
				// For survey status 1 or 2, pingNum comes from the result when there is one, and
				// CurPing is left alone. Any other status searches the record list instead.
				if (GetSurveyStatus(IFlowSys.IFowTask) == (SurveyStatusType)2 || GetSurveyStatus(IFlowSys.IFowTask) == (SurveyStatusType)1)
				{
					pingNum = resultData != null ? resultData.PingNum : pingNum;
				}
				else
				{
					// Linear search for the list entry whose record number equals the current
					// record's. The first match sets CurPing to its index; with no match, CurPing
					// keeps its old value.
					for (int index = 0; index < fSurveyLine.iFlowRecordList.Count; index++)
					{
						if (GetRecordNumber(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine)))) == GetRecordNumber(GetSystemInfo(GetAdpds(fSurveyLine.iFlowRecordList[index]))))
						{
							IFlowSys.CurPing = index;
							break;
						}
					}
				}
			}
			aDPInfo = (ADPInfo)GetAdpInfo(GetAdpds(GetCurrentValue(fSurveyLine)));
			// kpFlag becomes 1 when the surface count is positive and 0 otherwise, including zero
			// and negative counts. RefreshSurfaceDisplay and the depth row both read it.
			if (GetSurfaceCount(GetSurfaceInfo(aDPInfo)) <= 0)
			{
				kpFlag = 0;
			}
			else
			{
				kpFlag = 1;
			}
			double latitude = 0d;
			double longitude = 0d;
			double heading = 0d;
			// Latitude, longitude and heading start at 0 and keep that value when no GNSS entry
			// qualifies.
			object gnssData = GetGnssArray(GetAdpds(GetCurrentValue(fSurveyLine)));
			RefreshSurfaceDisplay(kpFlag);
			ADPDS_GNSS[] gnssList = (ADPDS_GNSS[])gnssData;
			// Later qualifying entries overwrite earlier ones, so the last match in the array
			// wins. Position is taken only from NMEA types 4 and 104, and only when both
			// coordinates are nonzero. Heading is taken from type 107 when it is nonzero.
			for (int i = 0; i < gnssList.Length; i++)
			{
				ADPDS_GNSS gnss = gnssList[i];
				if ((GetNmeaType(gnss) == (NMEAType)4 || GetNmeaType(gnss) == (NMEAType)104) && GetLatitude(gnss) != 0d && GetLongitude(gnss) != 0d)
				{
					latitude = GetLatitude(gnss);
					longitude = GetLongitude(gnss);
				}
				if (GetNmeaType(gnss) == (NMEAType)107 && GetHeading(gnss) != 0d)
				{
					heading = GetHeading(gnss);
				}
			}
			// value is scratch space shared by the rows. Each branch that reads it assigns it
			// first in the same iteration.
			float value = 0f;
			// SelectedInfo and infoList are read in parallel by row index, so infoList needs at
			// least as many entries as SelectedInfo. A row whose name matches no branch is left
			// unchanged.
			for (int row = 0; row < SelectedInfo.Count; row++)
			{
				string name = SelectedInfo[row].Name.ToString();
				if (name == null)
				{
					continue;
				}
				// Branches guarded by resultData != null fall through when there is no result. No
				// later name matches, so those rows keep their previous text.
				if (name == (string)ResString(5338))
				{
					uint recordNumber = GetRecordNumber(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], recordNumber.ToString());
				}
				else if (name == (string)ResString(5364))
				{
					SetContent(infoList[row], Frequency(GetFrequencyInfo(GetParaSet(aDPInfo)).WorkFrequency, GetFrequencyMode(GetParaSet(aDPInfo)), GetFrequencyBand(GetParaSet(aDPInfo))));
				}
				else if (name == (string)ResString(5390))
				{
					SetContent(infoList[row], GetParaSetVersion(GetParaSet(aDPInfo))?.ToString());
				}
				else if (name == (string)ResString(5416))
				{
					float roll = GetRoll(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], roll.ToString((string)ResString(184)));
				}
				else if (name == (string)ResString(5442))
				{
					// The surface value is written with an empty format string, which gives
					// general formatting. The color check uses the same ±32765 bounds as the text
					// check.
					if (!(GetSurfaceValue(GetSurfaceInfo(aDPInfo)) > 32765f) && !(GetSurfaceValue(GetSurfaceInfo(aDPInfo)) < -32765f))
					{
						float surfaceValue = GetSurfaceValue(GetSurfaceInfo(aDPInfo));
						SetContent(infoList[row], surfaceValue.ToString(""));
					}
					else
					{
						SetContent(infoList[row], "");
					}
					SetContentColor(infoList[row], GetSurfaceValue(GetSurfaceInfo(aDPInfo)) > 32765f || GetSurfaceValue(GetSurfaceInfo(aDPInfo)) < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5468) && resultData != null)
				{
					// Reads PingNum through GetResult again instead of through resultData. Both
					// come from the same current record.
					SetContent(infoList[row], ((ResultData)GetResult(GetCurrentValue(fSurveyLine))).PingNum.ToString());
				}
				else if (name == (string)ResString(5486) && resultData != null)
				{
					SetContent(infoList[row], resultData.BadPing.ToString());
				}
				else if (name == (string)ResString(5504))
				{
					SetContent(infoList[row], GetParaSetCount(GetParaSet(aDPInfo)).ToString());
					// The count is always shown, but it is colored invalid above 300. For example,
					// 301 shows as "301" in the invalid color.
					SetContentColor(infoList[row], GetParaSetCount(GetParaSet(aDPInfo)) > 300 ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5522) && resultData != null)
				{
					// CurTime is held in seconds. SecondsToDateTime turns it into a DateTime, and
					// ResString(6566) supplies the format.
					DateTime curTime = SecondsToDateTime(resultData.CurTime);
					SetContent(infoList[row], curTime.ToString((string)ResString(6566)));
				}
				else if (name == (string)ResString(5540))
				{
					float temperature = GetTemperature(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], temperature.ToString((string)ResString(1102)));
				}
				else if (name == (string)ResString(5558) && resultData != null)
				{
					// When SetEdgeFlag is 2, the flow rows update only if the result belongs to
					// the current ping. For example, CurPing 4 needs PingNum 5; otherwise the row
					// keeps its old text.
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						value = resultData.QBottom;
						SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
				}
				else if (name == (string)ResString(5576) && resultData != null)
				{
					value = resultData.Disline;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.Disline > 32765f || resultData.Disline < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5594) && resultData != null)
				{
					SetContent(infoList[row], resultData.Drtrack > 32765f || resultData.Drtrack < -32765f ? "" : resultData.Drtrack.ToString((string)ResString(184)));
					SetContentColor(infoList[row], resultData.Drtrack > 32765f || resultData.Drtrack < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5612))
				{
					// There are three heading sources, each with its own name color. A zero
					// compass writes the ResString(184) text itself. A non-external setup uses the
					// internal compass. An external setup prefers the MRU heading, then the GNSS
					// heading from the scan above, then the external heading in the system info.
					if (IFlowSys.CompassIsZero)
					{
						SetNameColor(infoList[row], ZeroHeadingColor());
						SetContent(infoList[row], ResString(184));
					}
					else if (IFlowSys.IFowTask.ParaSet.ExternalFlag != 1)
					{
						float compassHeading = GetCompassHeading(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
						SetContent(infoList[row], compassHeading.ToString((string)ResString(184)));
						SetNameColor(infoList[row], InternalHeadingColor());
					}
					else
					{
						if (IFlowSys.IFowTask.MRUEnable)
						{
							// Without a result there is no MRU heading, and the row keeps its previous text.
							if (resultData != null)
								SetContent(infoList[row], ((ResultData)GetResult(GetCurrentValue(fSurveyLine))).MRUHeading.ToString((string)ResString(184)));
						}
						else if (IFlowSys.IFowTask.GNSSEnable)
						{
							// This is the last type-107 heading from the GNSS scan. It stays 0
							// when no such entry was found.
							SetContent(infoList[row], heading.ToString((string)ResString(184)));
						}
						else
						{
							float externalHeading = GetExternalHeading(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
							SetContent(infoList[row], externalHeading.ToString((string)ResString(184)));
						}
						SetNameColor(infoList[row], ExternalHeadingColor());
					}
				}
				else if (name == (string)ResString(5630) && resultData != null)
				{
					value = resultData.SArea;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertArea(value, AreaUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.SArea > 32765f || resultData.SArea <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5648) && resultData != null)
				{
					value = resultData.SideArea[1];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertArea(value, AreaUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.SideArea[1] > 32765f || resultData.SideArea[1] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5666) && resultData != null)
				{
					SetContent(infoList[row], resultData.ValidPing.ToString());
				}
				else if (name == (string)ResString(5688) && resultData != null)
				{
					SetContent(infoList[row], resultData.ValidCell.ToString());
				}
				else if (name == (string)ResString(5710) && resultData != null)
				{
					DateTime startTime = SecondsToDateTime(resultData.StartTime);
					SetContent(infoList[row], startTime.ToString((string)ResString(6566)));
				}
				else if (name == (string)ResString(5732))
				{
					try
					{
						// Formatting failures are caught per row. The row shows ResString(6586),
						// and the error goes to SendCurRunnningErrInfo with namespace, type and
						// method joined by ResString(164).
						SetContent(infoList[row], FormatDegree(longitude));
					}
					catch (Exception ex)
					{
						SetContent(infoList[row], ResString(6586));
						string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
						string typeName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
						string methodName = MethodBase.GetCurrentMethod().Name;
						string message = string.Concat(new string[] { nameSpace, (string)ResString(164), typeName, (string)ResString(164), methodName });
						IFlowSys.SendCurRunnningErrInfo?.Invoke(message, ex);
					}
				}
				else if (name == (string)ResString(5754) && resultData != null)
				{
					value = resultData.SideArea[0];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertArea(value, AreaUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.SideArea[0] > 32765f || resultData.SideArea[0] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5776) && resultData != null)
				{
					SetContent(infoList[row], resultData.Time.ToString((string)ResString(104)));
				}
				else if (name == (string)ResString(5788) && resultData != null)
				{
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						value = resultData.QTop;
						SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
				}
				else if (name == (string)ResString(5800) && resultData != null)
				{
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						// Leftstart swaps which edge flow this row shows. With Leftstart 1 it
						// shows QEnd, but only on the last ping (pingNum == CurPing + 1); earlier
						// pings show the ResString(1088) text itself. Otherwise it shows QStart.
						if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
						{
							if (pingNum == IFlowSys.CurPing + 1)
							{
								value = resultData.QEnd;
								SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
							}
							else
							{
								SetContent(infoList[row], ResString(1088));
							}
						}
						else
						{
							value = resultData.QStart;
							SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
						}
					}
				}
				else if (name == (string)ResString(5812))
				{
					// Voltage is written without the ±32765 range check and without a color
					// change.
					float voltage = GetVoltage(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], voltage.ToString((string)ResString(184)));
				}
				else if (name == (string)ResString(5824) && resultData != null)
				{
					value = resultData.Hmean;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					// Mean depth is always set in bold and never recolored. A new Font is built
					// from the form's Font each time the row is refreshed.
					SetContentFont(infoList[row], new Font(Font, FontStyle.Bold));
				}
				else if (name == (string)ResString(5838) && resultData != null)
				{
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						value = resultData.QReal;
						SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
				}
				else if (name == (string)ResString(5852) && resultData != null)
				{
					value = resultData.QPerS;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertSpeed(value, SpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.QPerS > 32765f || resultData.QPerS <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5866) && resultData != null)
				{
					value = resultData.Vboat;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertBoatSpeed(value, BoatSpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentColor(infoList[row], resultData.Vboat > 32765f || resultData.Vboat < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5880))
				{
					float pitch = GetPitch(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], pitch.ToString((string)ResString(184)));
				}
				else if (name == (string)ResString(5894))
				{
					// Transducer depth is converted to the task's distance unit but is not
					// range-checked.
					value = GetTransducerDepth(GetSystemInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1102)));
				}
				else if (name == (string)ResString(5908))
				{
					// The depth text comes from the surface info when kpFlag is 1 and from the
					// parameter set when it is 0. The color below is judged on aDPInfo's
					// parameter-set depth in both cases.
					if (kpFlag == 1)
					{
						value = GetSurfaceDepth(GetSurfaceInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
					}
					else if (kpFlag == 0)
					{
						value = GetParaSetDepth(GetParaSet(GetAdpds(GetCurrentValue(fSurveyLine))));
					}
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], GetParaSetDepth(GetParaSet(aDPInfo)) > 32765f || GetParaSetDepth(GetParaSet(aDPInfo)) < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5922) && resultData != null)
				{
					value = resultData.Wide;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.Wide > 32765f || resultData.Wide <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(5936) && resultData != null)
				{
					value = resultData.HVert;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentFont(infoList[row], new Font(Font, FontStyle.Bold));
				}
				else if (name == (string)ResString(5966))
				{
					long serial = GetParaSetSerial(GetParaSet(aDPInfo));
					SetContent(infoList[row], serial.ToString());
				}
				else if (name == (string)ResString(6000))
				{
					// With showSurface off, this row is blanked whatever the record holds.
					if (!showSurface)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						value = GetSurfaceDistance(GetSurfaceInfo(GetAdpds(GetCurrentValue(fSurveyLine))));
						if (value > 32765f || value < -32765f)
						{
							SetContent(infoList[row], "");
						}
						else
						{
							SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
						}
					}
				}
				else if (name == (string)ResString(6034))
				{
					SetContent(infoList[row], GetParaSetName(GetParaSet(aDPInfo))?.ToString());
				}
				else if (name == (string)ResString(6058))
				{
					// The first water level of the measure environment is shown as stored, with no
					// unit conversion or range check.
					SetContent(infoList[row], IFlowSys.IFowTask.measureEnvironment.WaterLevel[0].ToString());
				}
				else if (name == (string)ResString(6082))
				{
					value = GetParaSetSpeed(GetParaSet(GetAdpds(GetCurrentValue(fSurveyLine))));
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertBoatSpeed(value, BoatSpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], GetParaSetSpeed(GetParaSet(aDPInfo)) > 32765f || GetParaSetSpeed(GetParaSet(aDPInfo)) < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6106))
				{
					string satellites;
					// The satellite count is valid only from 1 to 32765. For example, 0 gives
					// blank text in the invalid color.
					if (GetSatelliteCount(GetGpsInfo(aDPInfo)) <= 32765 && GetSatelliteCount(GetGpsInfo(aDPInfo)) > 0)
					{
						int count = GetSatelliteCount(GetGpsInfo(aDPInfo));
						satellites = count.ToString();
					}
					else
					{
						satellites = "";
					}
					SetContent(infoList[row], satellites);
					SetContentColor(infoList[row], GetSatelliteCount(GetGpsInfo(aDPInfo)) > 32765 || GetSatelliteCount(GetGpsInfo(aDPInfo)) <= 0 ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6130) && resultData != null)
				{
					value = resultData.SideDepth[0];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.SideDepth[0] > 32765f || resultData.SideDepth[0] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6154) && resultData != null)
				{
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						// On the last ping the total includes QEnd; on earlier pings QEnd is
						// subtracted. For example, QTotal 120 and QEnd 5 show 120 on the last ping
						// and 115 before it. The bold font is applied even when the edge check
						// skips the text.
						if (pingNum == IFlowSys.CurPing + 1)
						{
							value = resultData.QTotal;
						}
						else
						{
							value = resultData.QTotal - resultData.QEnd;
						}
						SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentFont(infoList[row], new Font(Font, FontStyle.Bold));
				}
				else if (name == (string)ResString(6170) && resultData != null)
				{
					value = resultData.CurVel;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertSpeed(value, SpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentColor(infoList[row], resultData.CurVel > 32765f || resultData.CurVel < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6186) && resultData != null)
				{
					value = resultData.SideSpeed[1];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertSpeed(value, SpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentColor(infoList[row], resultData.SideSpeed[1] > 32765f || resultData.SideSpeed[1] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6202) && resultData != null)
				{
					if (IFlowSys.SetEdgeFlag != 2 || resultData.PingNum == IFlowSys.CurPing + 1)
					{
						// This is the mirror of the row above. With Leftstart 1 it shows QStart;
						// otherwise it shows QEnd on the last ping and the ResString(1088) text
						// itself on earlier pings.
						if (IFlowSys.IFowTask.ParaSet.Leftstart == 1)
						{
							value = resultData.QStart;
							SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
						}
						else if (pingNum == IFlowSys.CurPing + 1)
						{
							value = resultData.QEnd;
							SetContent(infoList[row], ConvertFlow(value, FlowUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
						}
						else
						{
							SetContent(infoList[row], ResString(1088));
						}
					}
				}
				else if (name == (string)ResString(6218) && resultData != null)
				{
					SetContent(infoList[row], resultData.CurDir > 32765f || resultData.CurDir < -32765f ? "" : resultData.CurDir.ToString((string)ResString(184)));
					SetContentColor(infoList[row], resultData.CurDir > 32765f || resultData.CurDir < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6234))
				{
					// Reads the survey line's BackPara rather than the current record. Index 1
					// feeds this row, and index 0 feeds the row further down.
					value = fSurveyLine.BackPara.Dist[1];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], fSurveyLine.BackPara.Dist[1] > 32765f || fSurveyLine.BackPara.Dist[1] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6250) && resultData != null)
				{
					SetContent(infoList[row], resultData.DirVboat > 32765f || resultData.DirVboat < -32765f ? "" : resultData.DirVboat.ToString((string)ResString(184)));
					SetContentColor(infoList[row], resultData.DirVboat > 32765f || resultData.DirVboat < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6270) && resultData != null)
				{
					value = resultData.Distrack;
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.Distrack > 32765f || resultData.Distrack < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6290))
				{
					try
					{
						// Uses the same catch-and-report handling as the longitude row, with the
						// latitude taken from the GNSS scan.
						SetContent(infoList[row], FormatDegree(latitude));
					}
					catch (Exception ex)
					{
						SetContent(infoList[row], ResString(6586));
						string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
						string typeName = MethodBase.GetCurrentMethod().DeclaringType.FullName;
						string methodName = MethodBase.GetCurrentMethod().Name;
						string message = string.Concat(new string[] { nameSpace, (string)ResString(164), typeName, (string)ResString(164), methodName });
						IFlowSys.SendCurRunnningErrInfo?.Invoke(message, ex);
					}
				}
				else if (name == (string)ResString(6310))
				{
					value = GetParaSetDistance(GetParaSet(GetAdpds(GetCurrentValue(fSurveyLine))));
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], GetParaSetDistance(GetParaSet(aDPInfo)) > 32765f || GetParaSetDistance(GetParaSet(aDPInfo)) < -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6330))
				{
					value = fSurveyLine.BackPara.Dist[0];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], fSurveyLine.BackPara.Dist[0] > 32765f || fSurveyLine.BackPara.Dist[0] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6350) && resultData != null)
				{
					value = resultData.SideSpeed[0];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertSpeed(value, SpeedUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(1088)));
					}
					SetContentColor(infoList[row], resultData.SideSpeed[0] > 32765f || resultData.SideSpeed[0] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6370) && resultData != null)
				{
					value = resultData.SideDepth[1];
					if (value > 32765f || value < -32765f)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						SetContent(infoList[row], ConvertDistance(value, DistanceUnit(IFlowSys.IFowTask.CurUnit)).ToString((string)ResString(184)));
					}
					SetContentColor(infoList[row], resultData.SideDepth[1] > 32765f || resultData.SideDepth[1] <= -32765f ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6390))
				{
					// With showSurface off, this row is blanked like the surface-distance row.
					// Otherwise it shows the raw surface count.
					if (!showSurface)
					{
						SetContent(infoList[row], "");
					}
					else
					{
						int surfaceCount = GetSurfaceCount(GetSurfaceInfo(aDPInfo));
						SetContent(infoList[row], surfaceCount.ToString());
					}
				}
				else if (name == (string)ResString(6422))
				{
					object paraText;
					// The text is range-checked through ToInt32Value, with ResString(104) standing
					// in when the text is null. The original text, not the integer, is displayed
					// when in range.
					if (ToInt32Value(GetParaSetText(GetParaSet(aDPInfo)) ?? ResString(104)) <= 32765 && ToInt32Value(GetParaSetText(GetParaSet(aDPInfo)) ?? ResString(104)) >= -32765)
					{
						paraText = GetParaSetText(GetParaSet(aDPInfo));
					}
					else
					{
						paraText = "";
					}
					SetContent(infoList[row], paraText);
					Color paraColor;
					if (ToInt32Value(GetParaSetText(GetParaSet(aDPInfo)) ?? ResString(104)) <= 32765 && ToInt32Value(GetParaSetText(GetParaSet(aDPInfo)) ?? ResString(104)) >= -32765)
					{
						paraColor = ValidColor();
					}
					else
					{
						paraColor = InvalidColor();
					}
					SetContentColor(infoList[row], paraColor);
				}
				else if (name == (string)ResString(6460))
				{
					// The system text is shown only when its integer value lies within ±32765.
					// Otherwise it is blanked and colored invalid.
					SetContent(infoList[row], ToInt32Value(GetSystemText(GetAdpSystem(aDPInfo))) > 32765 || ToInt32Value(GetSystemText(GetAdpSystem(aDPInfo))) < -32765 ? "" : GetSystemText(GetAdpSystem(aDPInfo)));
					SetContentColor(infoList[row], ToInt32Value(GetSystemText(GetAdpSystem(aDPInfo))) > 32765 || ToInt32Value(GetSystemText(GetAdpSystem(aDPInfo))) < -32765 ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6498))
				{
					string statusText;
					// Status codes within ±32765 are shown as their number; codes outside that
					// range give blank text in the invalid color.
					if (GetStatusCode(GetAdpStatus(aDPInfo)) <= 32765 && GetStatusCode(GetAdpStatus(aDPInfo)) >= -32765)
					{
						int statusCode = GetStatusCode(GetAdpStatus(aDPInfo));
						statusText = statusCode.ToString();
					}
					else
					{
						statusText = "";
					}
					SetContent(infoList[row], statusText);
					SetContentColor(infoList[row], GetStatusCode(GetAdpStatus(aDPInfo)) > 32765 || GetStatusCode(GetAdpStatus(aDPInfo)) < -32765 ? InvalidColor() : ValidColor());
				}
				else if (name == (string)ResString(6538))
				{
					string angleText;
					// The angle is written with the ResString(184) format when within ±32765. The
					// color follows the same bounds.
					if (!(GetParaSetAngle(GetParaSet(aDPInfo)) > 32765f) && !(GetParaSetAngle(GetParaSet(aDPInfo)) < -32765f))
					{
						float angle = GetParaSetAngle(GetParaSet(aDPInfo));
						angleText = angle.ToString((string)ResString(184));
					}
					else
					{
						angleText = "";
					}
					SetContent(infoList[row], angleText);
					SetContentColor(infoList[row], GetParaSetAngle(GetParaSet(aDPInfo)) > 32765f || GetParaSetAngle(GetParaSet(aDPInfo)) < -32765f ? InvalidColor() : ValidColor());
				}
			}
			// Redraws the viewer once, after every row has been written.
			RefreshViewer(infoViewer1);
		}
	}
}
