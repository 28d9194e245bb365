using System;
using System.IO;
using System.Windows.Forms;

namespace FReport
{
	public partial class FlowResult : Form
	{
		/// <summary>
		/// Setting InnerText replaces all child nodes of the node with one text node.
		/// </summary>
		internal static void SetNodeText(object node, object text)
		{	
			((System.Xml.XmlNode)node).InnerText = (string)text;
		}
		/// <summary>
		/// DocumentElement is null for a document that has not been loaded or has no root.
		/// </summary>
		internal static object GetDocumentElement(object document)
		{	
			return ((System.Xml.XmlDocument)document).DocumentElement;
		}
		/// <summary>
		/// The result is negative when the arguments are swapped. Callers must pass the later time
		/// first to get a positive duration.
		/// </summary>
		internal static TimeSpan SubtractDates(DateTime later, DateTime earlier)
		{	
			return later - earlier;
		}
		internal static object GetFileDirectory(object file)
		{	
			return ((FileInfo)file).Directory;
		}
		internal static object GetSquareText()
		{	
			return Properties.Resources.strSquare;
		}
		internal static object GetTriangularText()
		{	
			return Properties.Resources.strTriangular;
		}
		/// <summary>
		/// Math.Round with no MidpointRounding argument rounds halves to even. 2.5 at zero digits
		/// gives 2 and 3.5 gives 4. A double such as 1.005 is stored slightly below the midpoint,
		/// so at two digits it gives 1.0.
		/// </summary>
		internal static double RoundDouble(double value, int digits)
		{	
			return Math.Round(value, digits);
		}
		/// <summary>
		/// These accessors cast from object. Passing any other type throws InvalidCastException,
		/// and null throws NullReferenceException on member access.
		/// </summary>
		internal static object GetCurrentFlowInfo(object line)
		{	
			return ((FCollector.DataStruct.FSurveyLine)line).CurIflowInfo;
		}
		internal static object GetOriginalAdpData(object info)
		{	
			return ((FCollector.DataStruct.iFlowInfo)info).OriADPData;
		}
		internal static object GetFixedLeader(object adp)
		{	
			return ((FCollector.DataStruct.ADPInfo)adp).FixedLeader;
		}
		internal static float GetBlindRange(object leader)
		{	
			return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)leader).BlindRange;
		}
		internal static float GetWaterLayerThickness(object leader)
		{	
			return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)leader).WaterLayerThickness;
		}
		internal static ushort GetWaterLayerCount(object leader)
		{	
			return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)leader).WaterLayerCount;
		}
		internal static object GetVariableLeader(object adp)
		{	
			return ((FCollector.DataStruct.ADPInfo)adp).VariableLeader;
		}
		internal static float GetSalinity(object leader)
		{	
			return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).Salinity;
		}
		internal static object GetPingCount(object leader)
		{	
			return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)leader).PingCount;
		}
		internal static object GetBottomTrack(object adp)
		{	
			return ((FCollector.DataStruct.ADPInfo)adp).Bottom;
		}
		internal static object GetBottomTrackNum(object bottom)
		{	
			return ((FCollector.DataStruct.ADPDS_Bottom_Track)bottom).Num;
		}
		/// <summary>
		/// NumericUpDown.Value is always within the control's Minimum and Maximum.
		/// </summary>
		internal static decimal GetNumericValue(object control)
		{	
			return ((System.Windows.Forms.NumericUpDown)control).Value;
		}
		/// <summary>
		/// Math.Round on decimal also rounds midpoints to even, so 0.125 at two digits gives 0.12,
		/// not 0.13. Values shown in the report can differ from hand rounding at exact halves.
		/// </summary>
		internal static decimal RoundDecimal(decimal value, int digits)
		{	
			return Math.Round(value, digits);
		}
		/// <summary>
		/// float.Parse reads the text with the current culture. "1.5" fails or is read wrongly
		/// where the comma is the decimal mark. Null or empty text throws rather than returning
		/// zero.
		/// </summary>
		internal static float ParseFloat(object text)
		{	
			return float.Parse((string)text);
		}
		/// <summary>
		/// SelectSingleNode returns null when the path matches nothing. Callers must check before
		/// reading InnerText.
		/// </summary>
		internal static object SelectNode(object node, object xpath)
		{	
			return ((System.Xml.XmlNode)node).SelectSingleNode((string)xpath);
		}
		internal static object GetRightText()
		{	
			return Properties.Resources.strRight;
		}
		internal static object GetLeftText()
		{	
			return Properties.Resources.strLeft;
		}
		/// <summary>
		/// string.Concat treats null parts as empty. A missing part therefore leaves no gap or
		/// marker in the result. Each argument must be a string, or the cast throws.
		/// </summary>
		internal static object Concat3(object first, object second, object third)
		{	
			return string.Concat((string)first, (string)second, (string)third);
		}
		internal static void SaveDocument(object document, object path)
		{	
			((System.Xml.XmlDocument)document).Save((string)path);
		}
		/// <summary>
		/// GetSheet returns null when no sheet has this name. The name must match exactly.
		/// </summary>
// Repeat: FlowResult.DialogAndWorkbookWrappers.cs holds the fuller GetWorkbookSheet (any IWorkbook); this HSSF-only copy stays out.
#if REPEAT_OF_FULLER_COPY
		internal static object GetWorkbookSheet(object workbook, object name)
		{	
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).GetSheet((string)name);
		}
#endif
		/// <summary>
		/// FirstCellNum is -1 for a row with no cells. Using it directly as an index fails on empty
		/// rows.
		/// </summary>
		internal static short GetFirstCellNum(object row)
		{	
			return ((NPOI.SS.UserModel.IRow)row).FirstCellNum;
		}
		internal static object GetCellStyle(object cell)
		{	
			return ((NPOI.SS.UserModel.ICell)cell).CellStyle;
		}
		/// <summary>
		/// Changing the cell type can clear or convert the value already in the cell. Set the type
		/// before writing the new value.
		/// </summary>
		internal static object SetCellType(object cell, NPOI.SS.UserModel.CellType cellType)
		{	
			((NPOI.SS.UserModel.ICell)cell).SetCellType(cellType);
			return cell;
		}
		/// <summary>
		/// With leaveOpen true, the caller still owns the stream and must close it.
		/// </summary>
// Repeat: FlowResult.DialogAndWorkbookWrappers.cs holds the fuller WriteWorkbook (any IWorkbook); this HSSF-only copy stays out.
#if REPEAT_OF_FULLER_COPY
		internal static void WriteWorkbook(object workbook, object stream, bool leaveOpen)
		{	
			((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).Write((System.IO.Stream)stream, leaveOpen);
		}
#endif
		internal static object ToLowerInvariant(object text)
		{	
			return ((string)text).ToLowerInvariant();
		}
		/// <summary>
		/// Returns false when the parameters could not be loaded. Callers should stop before
		/// reading task settings.
		/// </summary>
		internal static bool LoadTaskParam(object task, object path)
		{	
			return ((FCollector.Functions.iFlowTask)task).LoadParam((string)path);
		}
		internal static bool LoadTaskParam1(object task, object path)
		{	
			return ((FCollector.Functions.iFlowTask)task).LoadParam1((string)path);
		}
		/// <summary>
		/// DateTime.Parse uses the current culture, so "03/04" can mean March or April depending on
		/// the machine. Text that cannot be read throws FormatException.
		/// </summary>
		internal static DateTime ParseDateTime(object text)
		{	
			return DateTime.Parse((string)text);
		}
		internal static object Concat4(object first, object second, object third, object fourth)
		{	
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}
		internal static object GetCurrentSingleData(object info)
		{	
			return ((FCollector.DataStruct.iFlowInfo)info).CurSingleData;
		}
		internal static object SetCellDate(object cell, DateTime value)
		{	
			((NPOI.SS.UserModel.ICell)cell).SetCellValue(value);
			return cell;
		}
		/// <summary>
		/// With a null or empty separator array, Split breaks on whitespace. Adjacent separators
		/// give empty entries, which the later parsers reject.
		/// </summary>
		internal static object SplitText(object text, object separators)
		{	
			return ((string)text).Split((char[])separators);
		}
		internal static void ClearValues(object values)
		{	
			((System.Collections.Generic.List<float>)values).Clear();
		}
		internal static object CreateHssfDataFormat(object workbook)
		{	
			return ((NPOI.HSSF.UserModel.HSSFWorkbook)workbook).CreateDataFormat();
		}
		/// <summary>
		/// GetFormat returns the index of an existing format string. If the string is new, it adds
		/// it to the workbook, so each new pattern grows the workbook's format table.
		/// </summary>
		internal static short GetFormatIndex(object dataFormat, object format)
		{	
			return ((NPOI.SS.UserModel.IDataFormat)dataFormat).GetFormat((string)format);
		}
		/// <summary>
		/// The style object may be shared by many cells. Changing its format changes every cell
		/// that uses that style.
		/// </summary>
		internal static void SetDataFormat(object style, short format)
		{	
			((NPOI.SS.UserModel.ICellStyle)style).DataFormat = format;
		}
		/// <summary>
		/// Convert.ToSingle returns 0 for a null string, while ParseFloat throws. Swapping one for
		/// the other changes how a missing value is handled. Both read with the current culture.
		/// </summary>
		internal static float ConvertToSingle(object text)
		{	
			return Convert.ToSingle((string)text);
		}
		internal static int GetValueCount(object values)
		{	
			return ((System.Collections.Generic.List<float>)values).Count;
		}
		/// <summary>
		/// Converting to float keeps only about 7 significant digits. 1234567.89m becomes 1234568.
		/// </summary>
		internal static float DecimalToSingle(decimal value)
		{	
			return Convert.ToSingle(value);
		}
		internal static FCollector.Functions.LengthUnit
			GetLengthUnit(object unitSystem)
		{	
			return ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit;
		}
		internal static double
			BackLengthUnit(double value, FCollector.Functions.LengthUnit unit)
		{	
			return FCollector.DataStruct.iFlowUnit.BackLengthUnit(value, unit);
		}
		/// <summary>
		/// The decimal comparison ignores trailing zeros, so 1.0m equals 1.00m.
		/// </summary>
		internal static bool DecimalEquals(decimal left, decimal right)
		{	
			return left == right;
		}
		/// <summary>
		/// The argument must be a string array. Any other array type throws InvalidCastException,
		/// and null elements are joined as empty.
		/// </summary>
		internal static object ConcatAll(object parts)
		{	
			return string.Concat((string[])parts);
		}
		internal static object GetCustomCommand(object sendCmd)
		{	
			return ((FCollector.DataStruct.iFlowSendCMD)sendCmd).CustomCMD;
		}
		internal static object GetIntelligentSettingsText()
		{	
			return Properties.Resources.
				strIntellegentSettings;
		}
		internal static object CreateDataFormat(object workbook)
		{	
			return ((NPOI.SS.UserModel.IWorkbook)workbook).CreateDataFormat();
		}
		internal static decimal AddDecimals(decimal left, decimal right)
		{	
			return left + right;
		}
		/// <summary>
		/// A decimal cast to double may lose digits beyond about 15 significant figures. Large
		/// values can also come back with a tiny binary error, such as 0.1 becoming
		/// 0.1000000000000000055.
		/// </summary>
		internal static double DecimalToDouble(decimal value)
		{	
			return (double)value;
		}
		/// <summary>
		/// These setters copy plain strings into the Basic record that is serialized to JSON.
		/// Numbers and times must already be formatted as text here. A non-string value throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetBasicId(object basic, object value)
		{	
			((Functions.Basic)basic).id = (string)value;
		}
		internal static void SetBasicStcd(object basic, object value)
		{	
			((Functions.Basic)basic).stcd = (string)value;
		}
		internal static void SetBasicTaskId(object basic, object value)
		{	
			((Functions.Basic)basic).taskid = (string)value;
		}
		internal static void SetBasicStartTime(object basic, object value)
		{	
			((Functions.Basic)basic).startTime = (string)value;
		}
		internal static void SetBasicEndTime(object basic, object value)
		{	
			((Functions.Basic)basic).endTime = (string)value;
		}
		internal static void SetBasicSectionPosition(object basic, object value)
		{	
			((Functions.Basic)basic).sectionPosition = (string)value;
		}
		internal static void
			SetBasicSectionPositionStart(object basic, object value)
		{	
			((Functions.Basic)basic).sectionPositionStart = (string)value;
		}
		internal static void
			SetBasicSectionPositionEnd(object basic, object value)
		{	
			((Functions.Basic)basic).sectionPositionEnd = (string)value;
		}
		internal static void
			SetBasicTestingMethods(object basic, object value)
		{	
			((Functions.Basic)basic).testingMethods = (string)value;
		}
		internal static void SetBasicMeasureShip(object basic, object value)
		{	
			((Functions.Basic)basic).measureShip = (string)value;
		}
		internal static void SetBasicComputerName(object basic, object value)
		{	
			((Functions.Basic)basic).computerName = (string)value;
		}
		internal static void SetBasicEqids(object basic, object value)
		{	
			((Functions.Basic)basic).eqids = (string)value;
		}
		internal static void SetBasicFirmwareVersion(object basic, object value)
		{	
			((Functions.Basic)basic).firmwareVersion = (string)value;
		}
		internal static void SetBasicSoftwareVersion(object basic, object value)
		{	
			((Functions.Basic)basic).softwareVersion = (string)value;
		}
		internal static void
			SetBasicGnssType(object basic, object value)
		{	
			((Functions.Basic)basic).gnssType = (string)value;
		}
		internal static void
			SetBasicCompassType(object basic, object value)
		{	
			((Functions.Basic)basic).compassType = (string)value;
		}
		internal static void
			SetBasicMeasureDepthType(object basic, object value)
		{	
			((Functions.Basic)basic).measureDepthType = (string)value;
		}
		internal static void
			SetBasicConfigFileName(object basic, object value)
		{	
			((Functions.Basic)basic).configFileName = (string)value;
		}
		internal static void
			SetBasicDataFileName(object basic, object value)
		{	
			((Functions.Basic)basic).dataFileName = (string)value;
		}
		internal static void
			SetBasicMachineWaterDepth(object basic, object value)
		{	
			((Functions.Basic)basic).machineWaterDepth = (string)value;
		}
		internal static void SetBasicBlindSize(
			object basic, object value)
		{	
			((Functions.Basic)basic).blindSize = (string)value;
		}
		internal static void
			SetBasicUnitDepthSize(object basic, object value)
		{	
			((Functions.Basic)basic).unitDepthSize = (string)value;
		}
		internal static void
			SetBasicUnitDepthNumber(object basic, object value)
		{	
			((Functions.Basic)basic).unitDepthNumber = (string)value;
		}
		internal static void
			SetBasicSaltPercent(object basic, object value)
		{	
			((Functions.Basic)basic).saltPercent = (string)value;
		}
		internal static void SetBasicWaterPulse(
			object basic, object value)
		{	
			((Functions.Basic)basic).waterPulse = (string)value;
		}
		internal static void SetBasicBottomPulse(
			object basic, object value)
		{	
			((Functions.Basic)basic).bottomPulse = (string)value;
		}
		internal static void SetBasicB(object basic, object value)
		{	
			((Functions.Basic)basic).b = (string)value;
		}
		internal static void SetBasicStartWl(
			object basic, object value)
		{	
			((Functions.Basic)basic).startWl = (string)value;
		}
		internal static void SetBasicEndWl(
			object basic, object value)
		{	
			((Functions.Basic)basic).endWl = (string)value;
		}
		internal static void SetBasicBasicWl(
			object basic, object value)
		{	
			((Functions.Basic)basic).basicWl = (string)value;
		}
		internal static void SetBasicReleWl(
			object basic, object value)
		{	
			((Functions.Basic)basic).releWl = (string)value;
		}
		internal static void SetBasicWeather(
			object basic, object value)
		{	
			((Functions.Basic)basic).weather = (string)value;
		}
		internal static void
			SetBasicWind(object basic, object value)
		{	
			((Functions.Basic)basic).wind = (string)value;
		}
		internal static void
			SetBasicAvgTime(object basic, object value)
		{	
			((Functions.Basic)basic).avgTime = (string)value;
		}
		internal static void
			SetBasicOperatorName(object basic, object value)
		{	
			((Functions.Basic)basic).operatorName = (string)value;
		}
		internal static void
			SetBasicNotes(object basic, object value)
		{	
			((Functions.Basic)basic).notes = (string)value;
		}
		internal static void SetBasicFlowId(object basic,
			object value)
		{	
			((Functions.Basic)basic).flowid = (string)value;
		}
		/// <summary>
		/// The record is attached by reference, so later changes to the Basic object still appear
		/// in the export.
		/// </summary>
		internal static void
			SetExportBasic(object export, object basic)
		{	
			((Functions.ExportJson)export).basic = (Functions.Basic)basic;
		}
		/// <summary>
		/// The Oblist setters fill the per-run record. Each value must already be a string.
		/// </summary>
		internal static void SetOblistId(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).id = (string)value;
		}
		internal static void SetOblistAdcpBasicId(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).adcpBasicId = (string)value;
		}
		internal static void SetOblistMeasureOrder(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).measureOrder = (string)value;
		}
		internal static void SetOblistMeasureDirection(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).measureDirection = (string)value;
		}
		internal static void SetOblistFilename(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).filename = (string)value;
		}
		internal static void SetOblistHalfMeasureFlow(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).halfMeasureFlow = (string)value;
		}
		internal static void SetOblistAvgMeasureFlow(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).avgMeasureFlow = (string)value;
		}
		internal static void SetOblistNotes(object oblist,
			object value)
		{	
			((Functions.Oblist)oblist).notes = (string)value;
		}
		internal static void SetOblistLdistance(
			object oblist, object value)
		{	
			((Functions.Oblist)oblist).ldistance = (string)value;
		}
		internal static void
			SetOblistRdistance(object oblist, object value)
		{	
			((Functions.Oblist)oblist).rdistance = (string)value;
		}
		/// <summary>
		/// The Reslist setters fill the result record. Start and end times are stored in numbered
		/// pairs, 1 to 3, and testavg holds the average.
		/// </summary>
		internal static void SetReslistId(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).id = (string)value;
		}
		internal static void SetReslistAdcpBasicId(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).adcpBasicId = (string)value;
		}
		internal static void SetReslistTesttype(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).testtype = (string)value;
		}
		internal static void SetReslistTeststart1(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).teststart1 = (string)value;
		}
		internal static void SetReslistTestend1(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).testend1 = (string)value;
		}
		internal static void SetReslistTeststart2(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).teststart2 = (string)value;
		}
		internal static void SetReslistTestend2(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).testend2 = (string)value;
		}
		internal static void SetReslistTeststart3(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).teststart3 = (string)value;
		}
		internal static void SetReslistTestend3(object reslist,
			object value)
		{	
			((Functions.Reslist)reslist).testend3 = (string)value;
		}
		internal static void
			SetReslistTestavg(object reslist, object value)
		{	
			((Functions.Reslist)reslist).testavg = (string)value;
		}
	}
}
