/*
 * Shows a grouped two-column list of readings for the current vertical of a survey line,
 * converting each reading to the current unit system and blanking readings outside ±32765.
 * InitializeViewer builds the rows once into infoList, and the form's Load fills SelectedInfo with
 * one BaseVelStruct for each handled AllVelParams value. A line passed to CurrentLineChange or
 * ResetFormToInitState has its OnVerticalDataChange wired to SurveyLine_OnCurDataChange. That
 * handler matches each selected item's name against strings fetched by GetString and writes the
 * formatted value into the infoList entry at the same position. When the task's unit system
 * changes, RefreshUnitInfos runs on the form's thread, recomputes the values, and then DataSet
 * rebuilds the rows with labels carrying the new unit names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity.Properties;
namespace FVerticalVelocity
{
    /// <summary>
    /// InitializeComponent sets up the infoViewer1 list, HideOnClose and the docking and Load
    /// hooks. The rows live in infoList, while the choice and order of shown items live in
    /// SelectedInfo.
    /// </summary>
    public class FVerticalParameterForm : BaseInfoViewer
    {
        /// <summary>
        /// The line whose OnVerticalDataChange event currently feeds this panel. It is null until
        /// CurrentLineChange or ResetFormToInitState receives a line, and the handler is detached
        /// from the old line before this field is replaced.
        /// </summary>
        FSurveyLine surveyLine = null;
        /// <summary>
        /// 要显示的信息集合
        /// </summary>
        private List<InfoDataStruct> infoList = new List<InfoDataStruct>();

        /// <summary>
        /// Supplied by the owner and called directly when docking leaves the panel hidden, so it
        /// must be set before the panel can be hidden.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        System.Reflection.FieldInfo[] fi = typeof(AllVelParams).GetFields();
        /// <summary>
        /// 已选择了要显示的项
        /// </summary>
        public List<BaseVelStruct> SelectedInfo = new List<BaseVelStruct>();

        /// <summary>
        /// Holds designer-created components such as contextMenuStrip1, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chValue;
        private System.Windows.Forms.ToolStripButton tsbConfigure;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfig;

        /// <summary>
        /// Subscribes to unit changes before the controls exist; ChangeUnitLabelInfos ignores any
        /// event that comes before the handle is created. InitializeViewer and SetViewColumsWidth
        /// must follow InitializeComponent, which adds infoViewer1's two columns.
        /// </summary>
        public FVerticalParameterForm()
        {
            IFlowSys.IFowTask.OnUnitTypeChange += ChangeUnitLabelInfos;
            InitializeComponent();
            InitializeViewer();//界面初始化
            SetViewColumsWidth();
        }

        /// <summary>
        /// Returns the text stored under an integer id by an external lookup. Every item name
        /// compared here, and every group key, separator and number format, comes through this
        /// method, so an item must use the same id in SurveyLine_OnCurDataChange and in DataSet.
        /// </summary>
        private static string GetString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        /// <summary>
        /// Read on every access, so labels and conversions use whatever unit system the task holds
        /// at that moment.
        /// </summary>
        private static UnitSystem CurrentUnit
        {
            get { return IFlowSys.IFowTask.CurUnit; }
        }

        /// <summary>
        /// Builds a label from the title, a fixed piece fetched by id, the name
        /// UnitSystem.GetUnitName gives for the unit, and a second fixed piece. It is called again
        /// on each unit change so the label follows the new unit.
        /// </summary>
        private static string TitleWithUnit(string title, object unit)
        {
            return title + GetString(5252) + UnitSystem.GetUnitName(unit) + GetString(5258);
        }

        /// <summary>
        /// A reading above 32765 or below -32765 is treated as having no valid value and is shown
        /// as an empty string. For example, 32767 gives true and 12.5 gives false.
        /// </summary>
        private static bool IsInvalid(double value)
        {
            return value > 32765f || value < -32765f;
        }

        /// <summary>
        /// 刷新数据显示
        /// </summary>
        /// <param name="obj"></param>
        private void SurveyLine_OnCurDataChange(object obj)
        {
            // Called by the bound line's OnVerticalDataChange and by RefreshUnitInfos, where obj
            // can be null. A null line, or one with no verticals, leaves every row untouched.
            FSurveyLine line = obj as FSurveyLine;
            if (line == null || line.VerticalDataList.Count <= 0)
                return;
            // CurVerNum is one-based, so CurVerNum 3 selects VerticalDataList[2].
            int index = line.CurVerNum - 1;
            // While collecting, CurVerNum can point one past the stored verticals, and then only
            // the vertical-number row is updated. For example, CurVerNum 5 with 4 stored verticals
            // gives index 4, and UpdateCollectingVerticalNum shows 4.
            if (index >= line.VerticalDataList.Count && IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Collecting)
            {
                UpdateCollectingVerticalNum(line);
                return;
            }
            // Any other out-of-range index, or an empty slot, ends the update without touching the
            // rows.
            if (index < 0 || index >= line.VerticalDataList.Count || line.VerticalDataList[index] == null)
                return;
            // Every per-vertical reading below comes from the object returned by Clone and from
            // its info and OriADPData.
            VerticalData verticalData = (VerticalData)line.VerticalDataList[index].Clone();
            if (verticalData == null)
                return;
            iFlowInfo flowInfo = verticalData.info;
            ADPInfo adp = flowInfo.OriADPData;

            // Both stay 0 when there is no ADP data or no usable GGA/GNGGA fix, and the latitude
            // and longitude rows then show 0 as formatted by FMath.BLtoString.
            double latitude = 0d, longitude = 0d;
            if (adp != null)
            {
                ADPDS_GNSS[] gnssList = adp.GNSS;
                // Later matching entries overwrite earlier ones, so the last GGA or GNGGA entry
                // with both coordinates non-zero wins. With entries (0,0), (30.5,114.3) and
                // (30.6,114.4), the result is 30.6 and 114.4.
                for (int k = 0; k < gnssList.Length; k++)
                {
                    ADPDS_GNSS gnss = gnssList[k];
                    if ((gnss.Type == NMEAType.GGA || gnss.Type == NMEAType.GNGGA) && gnss.Latitude != 0d && gnss.Longitude != 0d)
                    {
                        latitude = gnss.Latitude;
                        longitude = gnss.Longitude;
                    }
                }
            }

            // A single scratch variable that the branches converting a float reading reuse.
            float value = 0f;
            // Each selected item's name picks a branch, and the result goes to infoList at the
            // same position, so infoList[i] must be the row for SelectedInfo[i]; DataSet rebuilds
            // infoList in that order. Branches guarded by adp or TotalResultData leave the row's
            // earlier text when that data is absent.
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                string name = SelectedInfo[i].Name.ToString();
                if (name == null)
                    continue;
                if (name == GetString(8456))
                {
                    value = verticalData.IP;
                    // Length readings are converted to CurrentUnit.Lengthunit and formatted with a
                    // format string fetched by id. An out-of-range reading skips the conversion
                    // and shows nothing.
                    infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4954));
                }
                else if (name == GetString(8926))
                {
                    value = verticalData.Area;
                    infoList[i].Value = iFlowUnit.ChangeAreaUnit(value, CurrentUnit.Areaunit).ToString(GetString(4954));
                }
                else if (name == GetString(8984))
                {
                    if (adp != null)
                    {
                        // The reading depends on the line's KPFlag: 1 takes SurfaceLeader.KPBR and
                        // 0 takes FixedLeader.BlindRange.
                        if (line.CurParaSet.KPFlag == 1)
                            value = adp.SurfaceLeader.KPBR;
                        else if (line.CurParaSet.KPFlag == 0)
                            value = adp.FixedLeader.BlindRange;
                        infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8938))
                {
                    // Channel totals come from the line's TotalResultData rather than from the
                    // current vertical, and they stay unchanged while it is null.
                    if (line.TotalResultData != null)
                    {
                        value = line.TotalResultData.TotalQ;
                        infoList[i].Value = iFlowUnit.ChangeFlowUnit(value, CurrentUnit.Flowunit).ToString(GetString(4972));
                    }
                }
                else if (name == GetString(8772))
                {
                    if (adp != null)
                    {
                        value = adp.FixedLeader.WaterLayerThickness;
                        infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8754))
                {
                    // Shows the bank names for the end verticals and a number otherwise, as worked
                    // out in GetVerticalNumDisplayText.
                    infoList[i].Value = GetVerticalNumDisplayText(line, index, verticalData);
                }
                else if (name == GetString(8734))
                {
                    if (adp != null)
                        infoList[i].Value = adp.FixedLeader.WaterLayerCount.ToString();
                }
                else if (name == GetString(8694))
                {
                    // Duration comes from IFlowSys, not from the vertical data.
                    infoList[i].Value = IFlowSys.Duration.ToString(GetString(2028));
                }
                else if (name == GetString(8714))
                {
                    // FMath.BLtoString formats the latitude found in the GNSS loop. If it throws,
                    // the row gets a fixed text fetched by id and the error is passed on.
                    try
                    {
                        infoList[i].Value = FMath.BLtoString(latitude);
                    }
                    catch (Exception ex)
                    {
                        infoList[i].Value = GetString(9114);
                        string cnm = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                        string cn = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                        string cfm = MethodBase.GetCurrentMethod().Name;
                        // Builds a location string from the namespace, the full type name and the
                        // method name, joined by a separator fetched by id. It is handed to
                        // SendCurRunnningErrInfo together with the exception only when a handler
                        // is attached.
                        string cfmm = cnm + GetString(1576) + cn + GetString(1576) + cfm;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(cfmm, ex);
                    }
                }
                else if (name == GetString(8650))
                {
                    // Same handling as the latitude branch, applied to the longitude.
                    try
                    {
                        infoList[i].Value = FMath.BLtoString(longitude);
                    }
                    catch (Exception ex)
                    {
                        infoList[i].Value = GetString(9114);
                        string cnm = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                        string cn = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                        string cfm = MethodBase.GetCurrentMethod().Name;
                        string cfmm = cnm + GetString(1576) + cn + GetString(1576) + cfm;
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(cfmm, ex);
                    }
                }
                else if (name == GetString(8900))
                {
                    if (adp != null)
                    {
                        float kpNum = adp.SurfaceLeader.KPNum;
                        // The empty format string gives the float's general format.
                        infoList[i].Value = IsInvalid(kpNum) ? "" : kpNum.ToString("");
                    }
                }
                else if (name == GetString(8874))
                {
                    // Shows an empty string when there is no ADP data, whereas the other ADP
                    // branches leave the row as it was.
                    infoList[i].Value = adp == null ? "" : adp.VariableLeader.Temperature.ToString(GetString(4954));
                }
                else if (name == GetString(8606))
                {
                    infoList[i].Value = verticalData.PingNum.ToString();
                }
                else if (name == GetString(8628))
                {
                    // Shows an empty string when the info holds no current single data.
                    infoList[i].Value = flowInfo.CurSingleData == null ? "" : flowInfo.CurSingleData.ValidCell.ToString();
                }
                else if (name == GetString(8672))
                {
                    if (line.TotalResultData != null)
                    {
                        value = line.TotalResultData.TotalArea;
                        infoList[i].Value = iFlowUnit.ChangeAreaUnit(value, CurrentUnit.Areaunit).ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8584))
                {
                    value = IFlowSys.IFowTask.ParaSet.Dadcp;
                    infoList[i].Value = iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4954));
                }
                else if (name == GetString(8818))
                {
                    // Direction is formatted as stored, with no unit conversion.
                    infoList[i].Value = IsInvalid(verticalData.Direction) ? "" : verticalData.Direction.ToString(GetString(4954));
                }
                else if (name == GetString(8790))
                {
                    value = verticalData.Velocity;
                    infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeVelocityUnit(value, CurrentUnit.Velocityunit).ToString(GetString(4972));
                }
                else if (name == GetString(8846))
                {
                    if (adp != null)
                    {
                        float pingInterval = adp.FixedLeader.PingInterval;
                        infoList[i].Value = IsInvalid(pingInterval) ? "" : pingInterval.ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8512))
                {
                    value = verticalData.FlowData;
                    infoList[i].Value = iFlowUnit.ChangeFlowUnit(value, CurrentUnit.Flowunit).ToString(GetString(4972));
                }
                else if (name == GetString(8560))
                {
                    if (adp != null)
                    {
                        value = adp.FixedLeader.AmbiguityVelocity;
                        // Converted with the speed unit, not the velocity unit used for water
                        // velocity.
                        infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeSpeedUnit(value, CurrentUnit.Speedunit).ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8536))
                {
                    if (line.TotalResultData != null)
                    {
                        value = line.TotalResultData.Wide;
                        infoList[i].Value = iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4954));
                    }
                }
                else if (name == GetString(8464))
                {
                    infoList[i].Value = verticalData.Coor.ToString();
                }
                else if (name == GetString(8488))
                {
                    value = verticalData.Depth;
                    // Depth uses the second format string, fetched by id, as the velocity and
                    // discharge rows do, not the one used by the other length rows.
                    infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeLengthUnit(value, CurrentUnit.Lengthunit).ToString(GetString(4972));
                }
                else if (name == GetString(8954))
                {
                    if (line.TotalResultData != null)
                    {
                        value = line.TotalResultData.Velocity;
                        infoList[i].Value = IsInvalid(value) ? "" : iFlowUnit.ChangeVelocityUnit(value, CurrentUnit.Velocityunit).ToString(GetString(4972));
                    }
                }
                else if (name == GetString(9036))
                {
                    if (adp != null)
                    {
                        string bottomNum = adp.Bottom.Num;
                        int bottomValue;
                        // The bottom count arrives as a string and is shown unchanged only when it
                        // parses as an int within ±32765. So "40" shows 40, while "abc" or "40000"
                        // show nothing.
                        infoList[i].Value = !int.TryParse(bottomNum, out bottomValue) || bottomValue > 32765 || bottomValue < -32765 ? "" : bottomNum;
                    }
                }
                else if (name == GetString(8998))
                {
                    if (adp != null)
                    {
                        string pingCount = adp.FixedLeader.PingCount;
                        // A null count falls back to a string fetched by id before parsing. A
                        // value within ±32765 is shown as the original string.
                        int count = int.Parse(pingCount ?? GetString(2028));
                        infoList[i].Value = count <= 32765 && count >= -32765 ? pingCount : "";
                    }
                }
                else if (name == GetString(9074))
                {
                    if (adp != null)
                    {
                        int pingNum = adp.VerLeader.PingNum;
                        // Counts outside ±32765 are shown as an empty string.
                        infoList[i].Value = pingNum <= 32765 && pingNum >= -32765 ? pingNum.ToString() : "";
                    }
                }
            }
            // Redraws the viewer once, after all rows have been written.
            infoViewer1.RefreshData();
        }

        /// <summary>
        /// Turns a vertical's number into display text. With zero pings, the first vertical and the
        /// one whose VerticalNum equals the list count show bank names whose side depends on
        /// ParaSet.Leftstart: 1 puts Left first and Right last, 0 swaps them. In every other case,
        /// including any other Leftstart, it returns VerticalNum minus one, so VerticalNum 3 shows
        /// "2".
        /// </summary>
        private string GetVerticalNumDisplayText(FSurveyLine line, int index, VerticalData verticalData)
        {
            // Returns an empty string for a missing line, an empty list or a missing vertical.
            if (line == null || line.VerticalDataList.Count <= 0 || verticalData == null)
                return "";
            bool noPing = verticalData.PingNum == 0;
            int leftStart = IFlowSys.IFowTask.ParaSet.Leftstart;
            if (leftStart == 1)
            {
                if (noPing)
                {
                    if (index == 0)
                        return Resources.strLeft;
                    if (verticalData.VerticalNum == line.VerticalDataList.Count)
                        return Resources.strRight;
                }
            }
            else if (leftStart == 0)
            {
                if (noPing)
                {
                    if (index == 0)
                        return Resources.strRight;
                    if (verticalData.VerticalNum == line.VerticalDataList.Count)
                        return Resources.strLeft;
                }
            }
            // Any vertical with pings, even the first or the last, gets this number.
            int verNum = verticalData.VerticalNum - 1;
            return verNum.ToString();
        }

        #region 更新当前采集的垂线编号
        /// <summary>
        /// 更新当前采集的垂线编号
        /// </summary>
        /// <param name="line">线对象</param>
        private void UpdateCollectingVerticalNum(FSurveyLine line)
        {
            // Shows the vertical before CurVerNum but never less than 1, so CurVerNum 1 or 2 both
            // show 1 and CurVerNum 6 shows 5.
            int verNum = Math.Max(1, line.CurVerNum - 1);

            // Only the first selected item matching the vertical-number id is updated, and the
            // loop stops there.
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                if (SelectedInfo[i].Name.ToString() == GetString(8754))
                {
                    infoList[i].Value = verNum.ToString();
                    break;
                }
            }
            infoViewer1.RefreshData();
        }
        #endregion
        /// <summary>
        /// 当前测线改变后的处理函数
        /// </summary>
        /// <param name="line">当前测线对象</param>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line leaves the current binding as it is.
            if (line == null)
                return;
            // Detaching first keeps the handler attached only once even when the same line is
            // passed again, and it stops the previous line from updating this panel.
            if (surveyLine != null)
                surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;
            surveyLine = line;
            surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;
        }

        /// <summary>
        /// 初始化Viewer
        /// </summary>
        private void InitializeViewer()
        {
            // Adds 28 rows in four groups, each with a group key fetched by id and a resource
            // title. Each row is added to the viewer and also kept in infoList, whose entries
            // SurveyLine_OnCurDataChange and ResetFormToInitState update before calling
            // RefreshData.
            InfoDataStruct startDis = new InfoDataStruct(Resources.strStartDis, "");
            infoViewer1.AddBasic(startDis, GetString(9128), Resources.strVerticalPara);
            infoList.Add(startDis);

            InfoDataStruct velProType = new InfoDataStruct(Resources.strVelProType, "");
            infoViewer1.AddBasic(velProType, GetString(9128), Resources.strVerticalPara);
            infoList.Add(velProType);

            // Labels built with TitleWithUnit carry the unit that is current at this moment, and
            // DataSet rebuilds them after a unit change.
            InfoDataStruct aDCPDepth = new InfoDataStruct(TitleWithUnit(Resources.strADCPDepth, CurrentUnit.Lengthunit), "");
            infoViewer1.AddBasic(aDCPDepth, GetString(9128), Resources.strVerticalPara);
            infoList.Add(aDCPDepth);

            InfoDataStruct duration = new InfoDataStruct(Resources.strDuration, "");
            infoViewer1.AddBasic(duration, GetString(9156), Resources.strVerticalResult);
            infoList.Add(duration);

            InfoDataStruct verticalNum = new InfoDataStruct(Resources.strVerticalNum, "");
            infoViewer1.AddBasic(verticalNum, GetString(9156), Resources.strVerticalResult);
            infoList.Add(verticalNum);

            InfoDataStruct pingNum = new InfoDataStruct(Resources.strPingNum1, "");
            infoViewer1.AddBasic(pingNum, GetString(9156), Resources.strVerticalResult);
            infoList.Add(pingNum);

            InfoDataStruct validCell = new InfoDataStruct(Resources.strValidCell, "");
            infoViewer1.AddBasic(validCell, GetString(9156), Resources.strVerticalResult);
            infoList.Add(validCell);

            InfoDataStruct waterDepth = new InfoDataStruct(TitleWithUnit(Resources.strWaterDepth, CurrentUnit.Lengthunit), "");
            infoViewer1.AddBasic(waterDepth, GetString(9156), Resources.strVerticalResult);
            infoList.Add(waterDepth);

            InfoDataStruct meanWaterVel = new InfoDataStruct(TitleWithUnit(Resources.strMeanWaterVel, CurrentUnit.Velocityunit), "");
            infoViewer1.AddBasic(meanWaterVel, GetString(9156), Resources.strVerticalResult);
            infoList.Add(meanWaterVel);

            InfoDataStruct meanWaterDir = new InfoDataStruct(Resources.strMeanWaterDir, "");
            infoViewer1.AddBasic(meanWaterDir, GetString(9156), Resources.strVerticalResult);
            infoList.Add(meanWaterDir);

            InfoDataStruct temperature = new InfoDataStruct(Resources.strTemperature, "");
            infoViewer1.AddBasic(temperature, GetString(9156), Resources.strVerticalResult);
            infoList.Add(temperature);

            InfoDataStruct area = new InfoDataStruct(TitleWithUnit(Resources.strArea, CurrentUnit.Areaunit), "");
            infoViewer1.AddBasic(area, GetString(9156), Resources.strVerticalResult);
            infoList.Add(area);

            InfoDataStruct discharge = new InfoDataStruct(TitleWithUnit(Resources.strDischargeQ, CurrentUnit.Flowunit), "");
            infoViewer1.AddBasic(discharge, GetString(9156), Resources.strVerticalResult);
            infoList.Add(discharge);

            InfoDataStruct x = new InfoDataStruct(Resources.strLongitude, "");
            infoViewer1.AddBasic(x, GetString(9156), Resources.strVerticalResult);
            infoList.Add(x);

            InfoDataStruct y = new InfoDataStruct(Resources.strLatitude, "");
            infoViewer1.AddBasic(y, GetString(9156), Resources.strVerticalResult);
            infoList.Add(y);

            // The channel-wide totals form the third group.
            InfoDataStruct q = new InfoDataStruct(TitleWithUnit(Resources.strTotalQ, CurrentUnit.Flowunit), "");
            infoViewer1.AddBasic(q, GetString(9188), Resources.strChannelResult);
            infoList.Add(q);

            InfoDataStruct wide = new InfoDataStruct(TitleWithUnit(Resources.strRiverWidth, CurrentUnit.Lengthunit), "");
            infoViewer1.AddBasic(wide, GetString(9188), Resources.strChannelResult);
            infoList.Add(wide);

            InfoDataStruct totalArea = new InfoDataStruct(TitleWithUnit(Resources.strArea, CurrentUnit.Areaunit), "");
            infoViewer1.AddBasic(totalArea, GetString(9188), Resources.strChannelResult);
            infoList.Add(totalArea);

            InfoDataStruct totalMeanVel = new InfoDataStruct(TitleWithUnit(Resources.strMeanWaterVel, CurrentUnit.Velocityunit), "");
            infoViewer1.AddBasic(totalMeanVel, GetString(9188), Resources.strChannelResult);
            infoList.Add(totalMeanVel);

            // The acoustic settings form the fourth group.
            InfoDataStruct blank = new InfoDataStruct(TitleWithUnit(Resources.strBlank, CurrentUnit.Lengthunit), "");
            infoViewer1.AddBasic(blank, GetString(9218), Resources.strAcoustic);
            infoList.Add(blank);

            InfoDataStruct cellSize = new InfoDataStruct(TitleWithUnit(Resources.strCellSize, CurrentUnit.Lengthunit), "");
            infoViewer1.AddBasic(cellSize, GetString(9218), Resources.strAcoustic);
            infoList.Add(cellSize);

            InfoDataStruct binsNum = new InfoDataStruct(Resources.strBinsNum, "");
            infoViewer1.AddBasic(binsNum, GetString(9218), Resources.strAcoustic);
            infoList.Add(binsNum);

            InfoDataStruct fuzzySpeed = new InfoDataStruct(TitleWithUnit(Resources.strFuzzySpeed, CurrentUnit.Speedunit), "");
            infoViewer1.AddBasic(fuzzySpeed, GetString(9218), Resources.strAcoustic);
            infoList.Add(fuzzySpeed);

            InfoDataStruct attackWater = new InfoDataStruct(Resources.strImpulseNumToWater, "");
            infoViewer1.AddBasic(attackWater, GetString(9218), Resources.strAcoustic);
            infoList.Add(attackWater);

            InfoDataStruct attackEarth = new InfoDataStruct(Resources.strImpulseNumToEarth, "");
            infoViewer1.AddBasic(attackEarth, GetString(9218), Resources.strAcoustic);
            infoList.Add(attackEarth);

            InfoDataStruct fiveBeamsNum = new InfoDataStruct(Resources.strPingNumOfFifthBeam, "");
            infoViewer1.AddBasic(fiveBeamsNum, GetString(9218), Resources.strAcoustic);
            infoList.Add(fiveBeamsNum);

            InfoDataStruct pingSurface = new InfoDataStruct(Resources.strPingSurface, "");
            infoViewer1.AddBasic(pingSurface, GetString(9218), Resources.strAcoustic);
            infoList.Add(pingSurface);

            InfoDataStruct timeBetPings = new InfoDataStruct(Resources.strTimeBetPings, "");
            infoViewer1.AddBasic(timeBetPings, GetString(9218), Resources.strAcoustic);
            infoList.Add(timeBetPings);
        }

        /// <summary>
        /// 重置界面初始状态
        /// </summary>
        /// <param name="line">当前数据</param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // Rebinds exactly as CurrentLineChange does. A null line keeps the old binding, but
            // the rows are still cleared.
            if (line != null)
            {
                if (surveyLine != null)
                    surveyLine.OnVerticalDataChange -= SurveyLine_OnCurDataChange;
                surveyLine = line;
                surveyLine.OnVerticalDataChange += SurveyLine_OnCurDataChange;
            }
            if (infoList.Count > 0)
            {
                // Every row gets an empty value and black text, followed by a single redraw.
                for (int i = 0; i < infoList.Count; i++)
                {
                    infoList[i].Value = "";
                    infoList[i].TextColor = System.Drawing.Color.Black;
                }
            }
            infoViewer1.RefreshData();
        }

        private void FVerticalParameterForm_Load(object sender, EventArgs e)
        {
            // Rebuilt from scratch on each Load, so SelectedInfo never holds items left over from
            // an earlier load.
            SelectedInfo.Clear();
            // Enum.GetValues returns the values sorted by their underlying value, so SelectedInfo
            // follows that order rather than the order of the cases below. A value with no case
            // adds nothing. Only FuzzySpeed, CellSize and Blank get labels carrying a unit here.
            foreach (AllVelParams val in Enum.GetValues(typeof(AllVelParams)))
            {
                switch (val)
                {
                    case AllVelParams.FuzzySpeed:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.FuzzySpeed, TitleWithUnit(Resources.strFuzzySpeed, CurrentUnit.Speedunit), ""));
                        break;
                    case AllVelParams.ImpulseNumToEarth:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.ImpulseNumToEarth, Resources.strImpulseNumToEarth, ""));
                        break;
                    // PingNum is labelled with the vertical-number resource, and ValidPing with
                    // strPingNum1.
                    case AllVelParams.PingNum:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.PingNum, Resources.strVerticalNum, ""));
                        break;
                    case AllVelParams.Duration:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Duration, Resources.strDuration, ""));
                        break;
                    case AllVelParams.ADCPDepth:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.ADCPDepth, Resources.strADCPDepth, ""));
                        break;
                    case AllVelParams.CellSize:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.CellSize, TitleWithUnit(Resources.strCellSize, CurrentUnit.Lengthunit), ""));
                        break;
                    case AllVelParams.Temperature:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Temperature, Resources.strTemperature, ""));
                        break;
                    case AllVelParams.ValidPing:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.ValidPing, Resources.strPingNum1, ""));
                        break;
                    case AllVelParams.PingSurface:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.PingSurface, Resources.strPingSurface, ""));
                        break;
                    case AllVelParams.PingNumOfFifthBeam:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.PingNumOfFifthBeam, Resources.strPingNumOfFifthBeam, ""));
                        break;
                    // Area and TotalArea share the strArea label.
                    case AllVelParams.Area:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Area, Resources.strArea, ""));
                        break;
                    case AllVelParams.TotalArea:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.TotalArea, Resources.strArea, ""));
                        break;
                    case AllVelParams.ValidCell:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.ValidCell, Resources.strValidCell, ""));
                        break;
                    case AllVelParams.Longitude:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Longitude, Resources.strLongitude, ""));
                        break;
                    case AllVelParams.WaterDepth:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.WaterDepth, Resources.strWaterDepth, ""));
                        break;
                    case AllVelParams.Latitude:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Latitude, Resources.strLatitude, ""));
                        break;
                    case AllVelParams.RiverWidth:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.RiverWidth, Resources.strRiverWidth, ""));
                        break;
                    case AllVelParams.Blank:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.Blank, TitleWithUnit(Resources.strBlank, CurrentUnit.Lengthunit), ""));
                        break;
                    case AllVelParams.IP:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.IP, Resources.strStartDis, ""));
                        break;
                    case AllVelParams.BinsNum:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.BinsNum, Resources.strBinsNum, ""));
                        break;
                    case AllVelParams.DischargeQ:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.DischargeQ, Resources.strDischargeQ, ""));
                        break;
                    case AllVelParams.TMeanWaterVel:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.TMeanWaterVel, Resources.strMeanWaterVel, ""));
                        break;
                    case AllVelParams.TimeBetPings:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.TimeBetPings, Resources.strTimeBetPings, ""));
                        break;
                    case AllVelParams.MeanWaterDir:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.MeanWaterDir, Resources.strMeanWaterDir, ""));
                        break;
                    case AllVelParams.VelProType:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.VelProType, Resources.strVelProType, ""));
                        break;
                    case AllVelParams.TotalQ:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.TotalQ, Resources.strTotalQ, ""));
                        break;
                    case AllVelParams.ImpulseNumToWater:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.ImpulseNumToWater, Resources.strImpulseNumToWater, ""));
                        break;
                    case AllVelParams.MeanWaterVel:
                        SelectedInfo.Add(new BaseVelStruct(AllVelParams.MeanWaterVel, Resources.strMeanWaterVel, ""));
                        break;
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // HideOnClose is set, so closing normally hides the panel. The viewer data is cleared
            // only when the panel really closes.
            if (!HideOnClose)
                infoViewer1.ClearData();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Splits the viewer's width between its columns after setting aside 20 pixels. A 300-pixel
        /// viewer gives each of its two columns 140, and integer division drops any remainder.
        /// </summary>
        private void SetViewColumsWidth()
        {
            if (this.infoViewer1.Columns.Count > 0)
            {
                foreach (ColumnHeader item in infoViewer1.Columns)
                {
                    item.Width = (infoViewer1.Width - 20) / 2;
                }
            }
        }

        private void FVerticalParameterForm_DockStateChanged(object sender, EventArgs e)
        {
            // Runs the owner's ChangeMenuView callback once docking has left the panel hidden.
            if (IsHidden)
                ChangeMenuView.Invoke();
        }

        private void infoViewer1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the column widths matched to the viewer on every resize.
            SetViewColumsWidth();
        }

        private void ChangeUnitLabelInfos()
        {
            // Invoke runs RefreshUnitInfos on the thread that owns the form, whichever thread
            // raised the event, and waits for it. Invoke needs a window handle, so events that
            // arrive before the handle exists are ignored.
            if (IsHandleCreated)
                Invoke(new EventHandler(RefreshUnitInfos));
        }

        /// <summary>
        /// Rebuilds the viewer from SelectedInfo. Each item is numbered by its position and marked
        /// selected, and then its name picks a label, a group key and a title; TitleWithUnit labels
        /// reflect the current unit system.
        /// </summary>
        private void DataSet()
        {
            // Clears every row first, so an item whose name matches no branch is no longer shown
            // afterwards.
            infoViewer1.ClearData();
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                SelectedInfo[i].Number = i;
                SelectedInfo[i].IsSelected = true;
                string name = SelectedInfo[i].Name.ToString();
                if (name == null)
                    continue;

                bool found = true;
                string label = null;
                string group = null;
                string title = null;
                // These ids must match the ones used for the same item in
                // SurveyLine_OnCurDataChange. For example, the id that selects the Blank label
                // here is the one whose value comes from KPBR or BlindRange there.
                if (name == GetString(8456))
                {
                    label = Resources.strStartDis; group = GetString(9128); title = Resources.strVerticalPara;
                }
                else if (name == GetString(8464))
                {
                    label = Resources.strVelProType; group = GetString(9128); title = Resources.strVerticalPara;
                }
                else if (name == GetString(8584))
                {
                    label = TitleWithUnit(Resources.strADCPDepth, CurrentUnit.Lengthunit); group = GetString(9128); title = Resources.strVerticalPara;
                }
                else if (name == GetString(8694))
                {
                    label = Resources.strDuration; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8754))
                {
                    label = Resources.strVerticalNum; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8606))
                {
                    label = Resources.strPingNum1; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8628))
                {
                    label = Resources.strValidCell; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8488))
                {
                    label = TitleWithUnit(Resources.strWaterDepth, CurrentUnit.Lengthunit); group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8790))
                {
                    label = TitleWithUnit(Resources.strMeanWaterVel, CurrentUnit.Velocityunit); group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8818))
                {
                    label = Resources.strMeanWaterDir; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8874))
                {
                    label = Resources.strTemperature; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8926))
                {
                    label = TitleWithUnit(Resources.strArea, CurrentUnit.Areaunit); group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8512))
                {
                    label = TitleWithUnit(Resources.strDischargeQ, CurrentUnit.Flowunit); group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8650))
                {
                    label = Resources.strLongitude; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8714))
                {
                    label = Resources.strLatitude; group = GetString(9156); title = Resources.strVerticalResult;
                }
                else if (name == GetString(8938))
                {
                    label = TitleWithUnit(Resources.strTotalQ, CurrentUnit.Flowunit); group = GetString(9188); title = Resources.strChannelResult;
                }
                else if (name == GetString(8536))
                {
                    label = TitleWithUnit(Resources.strRiverWidth, CurrentUnit.Lengthunit); group = GetString(9188); title = Resources.strChannelResult;
                }
                else if (name == GetString(8672))
                {
                    label = TitleWithUnit(Resources.strArea, CurrentUnit.Areaunit); group = GetString(9188); title = Resources.strChannelResult;
                }
                else if (name == GetString(8954))
                {
                    label = TitleWithUnit(Resources.strMeanWaterVel, CurrentUnit.Velocityunit); group = GetString(9188); title = Resources.strChannelResult;
                }
                else if (name == GetString(8984))
                {
                    label = TitleWithUnit(Resources.strBlank, CurrentUnit.Lengthunit); group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8772))
                {
                    label = TitleWithUnit(Resources.strCellSize, CurrentUnit.Lengthunit); group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8734))
                {
                    label = Resources.strBinsNum; group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8560))
                {
                    label = TitleWithUnit(Resources.strFuzzySpeed, CurrentUnit.Speedunit); group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8998))
                {
                    label = Resources.strImpulseNumToWater; group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(9036))
                {
                    label = Resources.strImpulseNumToEarth; group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(9074))
                {
                    label = Resources.strPingNumOfFifthBeam; group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8900))
                {
                    label = Resources.strPingSurface; group = GetString(9218); title = Resources.strAcoustic;
                }
                else if (name == GetString(8846))
                {
                    label = Resources.strTimeBetPings; group = GetString(9218); title = Resources.strAcoustic;
                }
                else
                {
                    found = false;
                }

                // An unmatched name keeps its old infoList entry, which is no longer in the
                // viewer.
                if (!found)
                    continue;
                // The new row keeps the text already held in infoList[i] and replaces that entry,
                // so infoList stays aligned with SelectedInfo.
                InfoDataStruct infoDataStruct = new InfoDataStruct(label, i, infoList[i].Value.ToString());
                infoViewer1.AddBasic(infoDataStruct, group, title);
                infoList[i] = infoDataStruct;
            }
        }

        /// <summary>
        /// Releases the designer components only when disposing from code, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FVerticalParameterForm));
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.tsbConfigure = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoViewer1
            // 
            this.infoViewer1.AllowColumnReorder = true;
            this.infoViewer1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chValue});
            this.infoViewer1.FullRowSelect = true;
            this.infoViewer1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.infoViewer1, "infoViewer1");
            this.infoViewer1.View = System.Windows.Forms.View.Details;
            this.infoViewer1.SizeChanged += new System.EventHandler(this.infoViewer1_SizeChanged);
            // 
            // chName
            // 
            resources.ApplyResources(this.chName, "chName");
            // 
            // chValue
            // 
            resources.ApplyResources(this.chValue, "chValue");
            // 
            // tsbConfigure
            // 
            this.tsbConfigure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbConfigure, "tsbConfigure");
            this.tsbConfigure.Name = "tsbConfigure";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConfigure});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConfig});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmiConfig
            // 
            this.tsmiConfig.Name = "tsmiConfig";
            resources.ApplyResources(this.tsmiConfig, "tsmiConfig");
            // 
            // FVerticalParameterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FVerticalParameterForm";
            this.DockStateChanged += new System.EventHandler(this.FVerticalParameterForm_DockStateChanged);
            this.Load += new System.EventHandler(this.FVerticalParameterForm_Load);
            this.Controls.SetChildIndex(this.infoViewer1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Values are recomputed into the existing rows first, and DataSet then copies each value
        /// into a new row whose label carries the new unit. When no line is bound, the first call
        /// returns at once and only the labels are rebuilt.
        /// </summary>
        private void RefreshUnitInfos(object sender, EventArgs e)
        {
            SurveyLine_OnCurDataChange(surveyLine);
            DataSet();
        }
    }
}
