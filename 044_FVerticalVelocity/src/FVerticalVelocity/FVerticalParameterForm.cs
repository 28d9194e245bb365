/*
 * Shows a two-column list of per-vertical, channel-total and acoustic-setup values for one survey
 * line and refreshes it whenever that line reports a change to its vertical data. The constructor
 * builds the fixed display rows in infoList, and the Load handler builds SelectedInfo from
 * AllVelParams. CurrentLineChange or ResetFormToInitState binds the form to a line's
 * OnVerticalDataChange event. Each event runs SurveyLine_OnCurDataChange, which reads the current
 * vertical, picks a GNSS fix and writes formatted, unit-converted text into infoList. SelectedInfo
 * and infoList are matched only by index, and a unit-system change rebuilds SelectedInfo on the UI
 * thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using FCollector.DataStruct;
using FCollector.Functions;
using FVerticalVelocity.DataStruct;
using FVerticalVelocity.Properties;

namespace FVerticalVelocity
{
    /// <summary>
    /// Dockable panel built on BaseInfoViewer; the infoViewer1 list it fills is set up in
    /// InitializeComponent.
    /// </summary>
    public class FVerticalParameterForm : FCollector.Controls.BaseInfoViewer
    {
        /// <summary>
        /// Survey line whose OnVerticalDataChange event currently feeds this panel; null until
        /// CurrentLineChange or ResetFormToInitState receives a non-null line.
        /// </summary>
        FSurveyLine surveyLine = null;
        /// <summary>
        /// Display rows in the exact order they are added to infoViewer1;
        /// SurveyLine_OnCurDataChange writes row i from SelectedInfo entry i, so this order and
        /// SelectedInfo's order must stay aligned.
        /// </summary>
        private List<InfoDataStruct> infoList;
        /// <summary>
        /// Callback run when the panel becomes hidden; the owner must assign it before the panel
        /// can be hidden, since it is called without a null check.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        private FieldInfo[] fi;

        /// <summary>
        /// One entry per handled AllVelParams value, rebuilt by the Load handler; each entry's Name
        /// picks which value is written to the infoList row at the same index.
        /// </summary>
        public List<BaseVelStruct> SelectedInfo;

        /// <summary>
        /// Construction order matters: the lists exist before InitializeViewer fills infoList, and
        /// InitializeComponent configures infoViewer1's columns before rows are added and widths
        /// are set.
        /// </summary>
        public FVerticalParameterForm()
        {
            infoList = new List<InfoDataStruct>();
            fi = typeof(AllVelParams).GetFields();
            SelectedInfo = new List<BaseVelStruct>();
            FrmReset();
            // The unit-change event is subscribed before the window handle exists;
            // ChangeUnitLabelInfos checks IsHandleCreated, so an early notification is dropped
            // instead of calling Invoke.
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);
            InitializeComponent();
            InitializeViewer();
            SetViewColumsWidth();
        }

        /// <summary>
        /// 绑定断面改变后的状态信息改变事件
        /// </summary>
        /// <param name="obj"></param>
        void SurveyLine_OnCurDataChange(object obj)
        {
            // Anything that is not an FSurveyLine, or a line with no verticals or a null current
            // entry, returns without touching the display, so every row keeps its previous text.
            FSurveyLine fl = obj as FSurveyLine;
            if (fl == null)
                return;
            if (fl.VerticalDataList.Count <= 0)
                return;
            // CurVerNum is treated as one-based: a line with CurVerNum 3 reads
            // VerticalDataList[2].
            if (fl.VerticalDataList[fl.CurVerNum - 1] == null)
                return;

            // All later reads of vertical values come from the Clone() result rather than from the
            // list entry.
            VerticalData vd = (VerticalData)fl.VerticalDataList[fl.CurVerNum - 1].Clone();
            double lat = 0;
            double lon = 0;
            float tw = 0;
            ADPDS_GNSS[] myCount;
            ADPDS_GNSS curADPGNSS;

            // Scans every GNSS record and keeps the last GPGGA or GPRMC record whose latitude and
            // longitude are both nonzero, so records [GGA 30.1/120.2, RMC 0/0, GGA 30.3/120.4]
            // give 30.3 and 120.4; with no such record both stay 0.
            if (vd.info.OriADPData != null)
            {
                myCount = (ADPDS_GNSS[])vd.info.OriADPData.GNSS;
                for (int j = 0; j < myCount.Length; j++)
                {
                    curADPGNSS = myCount[j];
                    if (curADPGNSS.Type == NMEAType.GPGGA || curADPGNSS.Type == NMEAType.GPRMC)
                    {
                        // A record with either coordinate equal to 0 is skipped and cannot
                        // overwrite an earlier good fix.
                        if (curADPGNSS.Latitude != 0 && curADPGNSS.Longitude != 0)
                        {
                            lat = curADPGNSS.Latitude;
                            lon = curADPGNSS.Longitude;
                        }
                    }
                }
            }

            // Row i of infoList is written from SelectedInfo entry i. Names matching no case, and
            // cases whose source object is null, leave that row's old text unchanged.
            for (int i = 0; i < this.SelectedInfo.Count; i++)
            {
                // This local string shadows the fi field for the rest of the loop.
                string fi = this.SelectedInfo[i].Name.ToString();
                switch (fi)
                {
                    // Here the row is filled with the latitude text from the GNSS scan; if
                    // formatting throws, the row is blanked and the exception is passed to the
                    // error reporter.
                    case "StartDis":
                        try
                        {
                            infoList[i].Value = FMath.BLtoString(lat);
                        }
                        catch (Exception ex)
                        {
                            this.infoList[i].Value = "";
                            // The log header joins the namespace, the type's full name and the
                            // method name; because FullName already includes the namespace, the
                            // result reads like
                            // FVerticalVelocity.FVerticalVelocity.FVerticalParameterForm.SurveyLine_OnCurDataChange.
                            string headerLog = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." +
                            System.Reflection.MethodBase.GetCurrentMethod().Name;
                            // The error reporter is optional; when no handler is attached the
                            // exception is swallowed and only the blanked row remains.
                            if (IFlowSys.SendCurRunnningErrInfo != null)
                                IFlowSys.SendCurRunnningErrInfo(headerLog, ex);
                        }
                        break;
                    // Mirrors the latitude case with the longitude found by the GNSS scan.
                    case "$InTt":
                        try
                        {
                            infoList[i].Value = FMath.BLtoString(lon);
                        }
                        catch (Exception ex)
                        {
                            this.infoList[i].Value = "";
                            string headerLog = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace + "." + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "." +
                            System.Reflection.MethodBase.GetCurrentMethod().Name;
                            if (IFlowSys.SendCurRunnningErrInfo != null)
                                IFlowSys.SendCurRunnningErrInfo(headerLog, ex);
                        }
                        break;
                    case "$DurTime":
                        // The "0" format rounds to a whole number, so a duration of 12.6 shows as
                        // "13".
                        this.infoList[i].Value = IFlowSys.Duration.ToString("0");
                        break;
                    case "$VelProType":
                        this.infoList[i].Value = vd.VerticalNum.ToString();
                        break;
                    case "$Depth":
                        // Shows the line total's Wide value in the current length unit; with no
                        // totals yet the row keeps its earlier text.
                        if (fl.TotalResultData != null)
                        {
                            tw = fl.TotalResultData.Wide;
                            this.infoList[i].Value = iFlowUnit.ChangeLengthUnit(tw, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.00");
                        }
                        break;
                    case "$Velocity":
                        tw = vd.Velocity;
                        // The range check runs on the raw value before unit conversion: 40000
                        // shows blank, while 1.23456 is converted and formatted to three decimals,
                        // giving "1.235" when the unit leaves it unchanged.
                        this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeVelocityUnit(tw, IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("0.000");
                        break;
                    case "$Direction":
                        // Direction gets the same magnitude cutoff but no unit conversion, with
                        // two decimals.
                        this.infoList[i].Value = (vd.Direction > 32765 || vd.Direction < -32765) ? "" : vd.Direction.ToString("0.00");
                        break;
                    case "$IP":
                        tw = vd.IP;
                        this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeLengthUnit(tw, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.00");
                        break;
                    case "$Dadcp":
                        // This value comes from the task's parameter set rather than from the
                        // vertical, so it does not change with the selected vertical.
                        tw = IFlowSys.IFowTask.ParaSet.Dadcp;
                        this.infoList[i].Value = iFlowUnit.ChangeLengthUnit(tw, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.00");
                        break;
                    case "$DepthE":
                        // Blank when the vertical has no single-result data; otherwise
                        // CurSingleData is read as ResultData and its ValidCell count is shown.
                        this.infoList[i].Value = ((vd.info.CurSingleData == null) ? "" : ((ResultData)vd.info.CurSingleData).ValidCell.ToString());
                        break;
                    case "$PingNum":
                        this.infoList[i].Value = vd.PingNum.ToString();
                        break;
                    // Channel totals from TotalResultData are shown only once the line has
                    // computed them; before that the rows keep their earlier text.
                    case "$TotalArea":
                        if (fl.TotalResultData != null)
                        {
                            tw = fl.TotalResultData.TotalArea;
                            this.infoList[i].Value = iFlowUnit.ChangeAreaUnit(tw, IFlowSys.IFowTask.CurUnit.Areaunit).ToString("0.00");
                        }
                        break;
                    case "$TotalQ":
                        if (fl.TotalResultData != null)
                        {
                            tw = fl.TotalResultData.TotalQ;
                            this.infoList[i].Value = iFlowUnit.ChangeFlowUnit(tw, IFlowSys.IFowTask.CurUnit.Flowunit).ToString("0.000");
                        }
                        break;
                    case "$CellSize":
                        // Acoustic-setup values are read from the raw profiler data; when the
                        // vertical has none, these rows are not overwritten.
                        if (vd.info.OriADPData != null)
                        {
                            tw = vd.info.OriADPData.FixedLeader.WaterLayerThickness;
                            this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeLengthUnit(tw, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.00");
                        }
                        break;
                    case "$Area":
                        tw = vd.Area;
                        this.infoList[i].Value = iFlowUnit.ChangeAreaUnit(tw, IFlowSys.IFowTask.CurUnit.Areaunit).ToString("0.00");
                        break;
                    case "$BinsNum":
                        if (vd.info.OriADPData != null)
                            this.infoList[i].Value = vd.info.OriADPData.FixedLeader.WaterLayerCount.ToString();
                        break;
                    case "$FuzzySpeed":
                        if (vd.info.OriADPData != null)
                        {
                            tw = vd.info.OriADPData.FixedLeader.AmbiguityVelocity;
                            this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeSpeedUnit(tw, IFlowSys.IFowTask.CurUnit.Speedunit).ToString("0.00");
                        }
                        break;
                    case "$MeanWaterVel":
                        if (fl.TotalResultData != null)
                        {
                            tw = fl.TotalResultData.Velocity;
                            this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeVelocityUnit(tw, IFlowSys.IFowTask.CurUnit.Velocityunit).ToString("0.000");
                        }
                        break;
                    case "$WaterDepth":
                        // The value shown is vd.Coor's own string form, with no unit conversion or
                        // number format.
                        this.infoList[i].Value = vd.Coor.ToString();
                        break;
                    case "$PingSurface":
                        if (vd.info.OriADPData != null)
                        {
                            // Integer counts use an inclusive check, so 32765 is shown and 32766
                            // is blank.
                            int pingNum = vd.info.OriADPData.VerLeader.PingNum;
                            this.infoList[i].Value = (pingNum <= 32765 && pingNum >= -32765) ? pingNum.ToString() : "";
                        }
                        break;
                    case "$TimeBetPings":
                        if (vd.info.OriADPData != null)
                        {
                            float pingInterval = vd.info.OriADPData.FixedLeader.PingInterval;
                            this.infoList[i].Value = ((pingInterval > 32765 || pingInterval < -32765) ? "" : pingInterval.ToString("0.00"));
                        }
                        break;
                    case "$ValidCell":
                        if (vd.info.OriADPData != null)
                        {
                            // Bottom.Num is range-checked as an integer but displayed as the
                            // original string, so "007" passes and shows as "007".
                            string bottomNum = vd.info.OriADPData.Bottom.Num;
                            // A null or non-numeric Bottom.Num is shown blank.
                            int validCell;
                            this.infoList[i].Value = (!int.TryParse(bottomNum, out validCell) || validCell > 32765 || validCell < -32765) ? "" : bottomNum;
                        }
                        break;
                    case "$ValidPing":
                        if (vd.info.OriADPData != null)
                        {
                            float kpNum = vd.info.OriADPData.SurfaceLeader.KPNum;
                            this.infoList[i].Value = (kpNum > 32765 || kpNum < -32765) ? "" : kpNum.ToString("");
                        }
                        break;
                    case "$bf":
                        // Temperature is shown with two decimals and no range cutoff; it is blank
                        // when there is no raw profiler data.
                        this.infoList[i].Value = vd.info.OriADPData == null ? "" : vd.info.OriADPData.VariableLeader.Temperature.ToString("0.00");
                        break;
                    case "$duration":
                        if (vd.info.OriADPData != null)
                        {
                            // A null PingCount is parsed as "0" and passes the range check, but
                            // the row then receives the original null string rather than "0".
                            string pingCount = vd.info.OriADPData.FixedLeader.PingCount;
                            int durTim = int.Parse(pingCount ?? "0");
                            this.infoList[i].Value = (durTim <= 32765 && durTim >= -32765) ? pingCount : "";
                        }
                        break;
                    case "$azMean":
                        // Unlike the other raw-data cases, this leaves the switch early, so the
                        // row keeps its old text when there is no raw data.
                        if (vd.info.OriADPData == null)
                            break;
                        // KPFlag 1 takes KPBR from the surface leader and 0 takes the fixed
                        // leader's BlindRange; for any other flag tw keeps whatever an earlier
                        // case in this loop stored, or 0 if none did.
                        if (fl.CurParaSet.KPFlag == 1)
                        {
                            tw = vd.info.OriADPData.SurfaceLeader.KPBR;
                        }
                        else if (fl.CurParaSet.KPFlag == 0)
                        {
                            tw = vd.info.OriADPData.FixedLeader.BlindRange;
                        }
                        this.infoList[i].Value = (tw > 32765 || tw < -32765) ? "" : iFlowUnit.ChangeLengthUnit(tw, IFlowSys.IFowTask.CurUnit.Lengthunit).ToString("0.00");
                        break;
                    case "$FlowDir":
                        // FlowData of the vertical is converted with the flow unit and shown with
                        // three decimals.
                        tw = vd.FlowData;
                        this.infoList[i].Value = iFlowUnit.ChangeFlowUnit(tw, IFlowSys.IFowTask.CurUnit.Flowunit).ToString("0.000");
                        break;
                    default: break;
                }
            }

            // The viewer is redrawn once after all rows are written, rather than once per row.
            infoViewer1.RefreshData();
        }

        /// <summary>
        /// 设置当前测线，绑定，前测线状态更新的事件
        /// </summary>
        /// <param name="line"></param>
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored and the current binding stays in place.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    // Detaching from the previous line first means only one line drives the panel;
                    // passing the same line again removes and re-adds the same handler, so it
                    // still fires once per change.
                    surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurDataChange);
                }
                surveyLine = line;
                surveyLine.OnVerticalDataChange += new Action<object>(SurveyLine_OnCurDataChange);
            }
        }

        /// <summary>
        /// 初始化信息浏览器
        /// </summary>
        private void InitializeViewer()
        {
            // Each row is created with an empty value; labels for unit-bearing rows embed the unit
            // name current at construction, for example "(m)" for length.
            InfoDataStruct startDist = new InfoDataStruct(Resources.strStartDis, "");
            InfoDataStruct velProType = new InfoDataStruct(Resources.strVelProType, "");
            InfoDataStruct depth = new InfoDataStruct(string.Format("{0}({1})", Resources.strADCPDepth,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), "");
            InfoDataStruct durTime = new InfoDataStruct(Resources.strDuration, "");
            InfoDataStruct verticalNum = new InfoDataStruct(Resources.strVerticalNum, "");
            InfoDataStruct pingNum = new InfoDataStruct(Resources.strPingNum1, "");
            InfoDataStruct validCell = new InfoDataStruct(Resources.strValidCell, "");
            InfoDataStruct waterDepth = new InfoDataStruct(string.Format("{0}({1})", Resources.strWaterDepth,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), "");
            InfoDataStruct velocity = new InfoDataStruct(string.Format("{0}({1})", Resources.strMeanWaterVel,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)), "");
            InfoDataStruct direction = new InfoDataStruct(Resources.strMeanWaterDir, "");
            InfoDataStruct temp = new InfoDataStruct(Resources.strTemperature, "");
            InfoDataStruct area = new InfoDataStruct(string.Format("{0}({1})", Resources.strArea,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)), "");
            InfoDataStruct dischargeQ = new InfoDataStruct(string.Format("{0}({1})", Resources.strDischargeQ,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)), "");
            InfoDataStruct longitude = new InfoDataStruct(Resources.strLongitude, "");
            InfoDataStruct latitude = new InfoDataStruct(Resources.strLatitude, "");
            InfoDataStruct totalQ = new InfoDataStruct(string.Format("{0}({1})", Resources.strTotalQ,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Flowunit)), "");
            InfoDataStruct riverWidth = new InfoDataStruct(string.Format("{0}({1})", Resources.strRiverWidth,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), "");
            InfoDataStruct totalArea = new InfoDataStruct(string.Format("{0}({1})", Resources.strArea,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Areaunit)), "");
            InfoDataStruct totalVel = new InfoDataStruct(string.Format("{0}({1})", Resources.strMeanWaterVel,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Velocityunit)), "");
            InfoDataStruct blank = new InfoDataStruct(string.Format("{0}({1})", Resources.strBlank,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), "");
            InfoDataStruct deltaD = new InfoDataStruct(string.Format("{0}({1})", Resources.strCellSize,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), "");
            InfoDataStruct cellQty = new InfoDataStruct(Resources.strBinsNum, "");
            InfoDataStruct ambiguityVel = new InfoDataStruct(string.Format("{0}({1})", Resources.strFuzzySpeed,
                UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)), "");
            InfoDataStruct ime = new InfoDataStruct(Resources.strImpulseNumToWater, "");
            InfoDataStruct im = new InfoDataStruct(Resources.strImpulseNumToEarth, "");
            InfoDataStruct ff = new InfoDataStruct(Resources.strPingNumOfFifthBeam, "");
            InfoDataStruct pingCount = new InfoDataStruct(Resources.strPingSurface, "");
            InfoDataStruct pI = new InfoDataStruct(Resources.strTimeBetPings, "");

            // The second and third arguments put each row under one of four groups: vertical
            // parameters, vertical results, channel results and acoustic settings.
            infoViewer1.AddBasic(startDist, "VerticalPara", Resources.strVerticalPara);
            infoViewer1.AddBasic(velProType, "VerticalPara", Resources.strVerticalPara);
            infoViewer1.AddBasic(depth, "VerticalPara", Resources.strVerticalPara);
            infoViewer1.AddBasic(durTime, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(verticalNum, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(pingNum, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(validCell, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(waterDepth, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(velocity, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(direction, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(temp, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(area, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(dischargeQ, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(longitude, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(latitude, "VerticalResult", Resources.strVerticalResult);
            infoViewer1.AddBasic(totalQ, "ChannelResult", Resources.strChannelResult);
            infoViewer1.AddBasic(riverWidth, "ChannelResult", Resources.strChannelResult);
            infoViewer1.AddBasic(totalArea, "ChannelResult", Resources.strChannelResult);
            infoViewer1.AddBasic(totalVel, "ChannelResult", Resources.strChannelResult);
            infoViewer1.AddBasic(blank, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(deltaD, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(cellQty, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(ambiguityVel, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(ime, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(im, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(ff, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(pingCount, "Acoustic", Resources.strAcoustic);
            infoViewer1.AddBasic(pI, "Acoustic", Resources.strAcoustic);

            // infoList gets the same 28 rows in the same order as the AddBasic calls, so row index
            // i here is the index SurveyLine_OnCurDataChange writes to.
            infoList.Add(startDist);
            infoList.Add(velProType);
            infoList.Add(depth);
            infoList.Add(durTime);
            infoList.Add(verticalNum);
            infoList.Add(pingNum);
            infoList.Add(validCell);
            infoList.Add(waterDepth);
            infoList.Add(velocity);
            infoList.Add(direction);
            infoList.Add(temp);
            infoList.Add(area);
            infoList.Add(dischargeQ);
            infoList.Add(longitude);
            infoList.Add(latitude);
            infoList.Add(totalQ);
            infoList.Add(riverWidth);
            infoList.Add(totalArea);
            infoList.Add(totalVel);
            infoList.Add(blank);
            infoList.Add(deltaD);
            infoList.Add(cellQty);
            infoList.Add(ambiguityVel);
            infoList.Add(ime);
            infoList.Add(im);
            infoList.Add(ff);
            infoList.Add(pingCount);
            infoList.Add(pI);
        }

        /// <summary>
        /// 将状态信息重置为默认状态
        /// </summary>
        /// <param name="line"></param>
        public void ResetFormToInitState(FSurveyLine line)
        {
            // Rebinds exactly like CurrentLineChange; the clearing below runs even when line is
            // null.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    surveyLine.OnVerticalDataChange -= new Action<object>(SurveyLine_OnCurDataChange);
                }
                surveyLine = line;
                surveyLine.OnVerticalDataChange += new Action<object>(SurveyLine_OnCurDataChange);
            }
            // Every row is blanked and its text colour is set back to black, then the viewer is
            // redrawn once.
            for (int i = 0; i < infoList.Count; i++)
            {
                infoList[i].Value = "";
                infoList[i].TextColor = System.Drawing.Color.Black;
            }
            infoViewer1.RefreshData();            
        }

        /// <summary>
        /// 加载状态显示窗口初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FVerticalParameterForm_Load(object sender, EventArgs e)
        {
            // Clearing first lets this run again on unit changes without duplicating entries.
            SelectedInfo.Clear();
            // Entries follow the order Enum.GetValues returns, which is ascending underlying
            // value; values without a case here add no entry and so shift the index of every later
            // entry.
            foreach (AllVelParams btnItem in Enum.GetValues(typeof(AllVelParams)))
            {
                switch (btnItem)
                {
                    case AllVelParams.RiverWidth:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.RiverWidth, Resources.strRiverWidth, ""));
                        break;
                    case AllVelParams.Blank:
                        // Blank, CellSize and FuzzySpeed labels embed the current unit name, which
                        // is why a unit change re-runs this method.
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Blank,
                        string.Format("{0}({1})", Resources.strBlank, UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), ""));
                        break;
                    case AllVelParams.CellSize:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.CellSize,
                        string.Format("{0}({1})", Resources.strCellSize, UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Lengthunit)), ""));
                        break;
                    case AllVelParams.DischargeQ:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.DischargeQ,
                        Resources.strDischargeQ, ""));
                        break;
                    case AllVelParams.Longitude:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Longitude,
                        Resources.strLongitude, ""));
                        break;
                    case AllVelParams.MeanWaterVel:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.MeanWaterVel,
                        Resources.strMeanWaterVel, ""));
                        break;
                    case AllVelParams.ADCPDepth:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.ADCPDepth,
                        Resources.strADCPDepth, ""));
                        break;
                    case AllVelParams.MeanWaterDir:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.MeanWaterDir,
                        Resources.strMeanWaterDir, ""));
                        break;
                    case AllVelParams.FuzzySpeed:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.FuzzySpeed,
                        string.Format("{0}({1})", Resources.strFuzzySpeed,
                        UnitSystem.GetUnitName(IFlowSys.IFowTask.CurUnit.Speedunit)), ""));
                        break;
                    case AllVelParams.ImpulseNumToEarth:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.ImpulseNumToEarth,
                        Resources.strImpulseNumToEarth, ""));
                        break;
                    case AllVelParams.PingNumOfFifthBeam:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.PingNumOfFifthBeam,
                        Resources.strPingNumOfFifthBeam, ""));
                        break;

                    case AllVelParams.TotalArea:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.TotalArea,
                        Resources.strArea, ""));
                        break;
                    case AllVelParams.Latitude:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Latitude,
                        Resources.strLatitude, ""));
                        break;
                    case AllVelParams.ValidPing:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.ValidPing,
                        Resources.strPingNum1, ""));
                        break;
                    case AllVelParams.ValidCell:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.ValidCell,
                        Resources.strValidCell, ""));
                        break;
                    case AllVelParams.TimeBetPings:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.TimeBetPings,
                        Resources.strTimeBetPings, ""));
                        break;
                    case AllVelParams.TotalQ:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.TotalQ,
                        Resources.strTotalQ, ""));
                        break;
                    // IP is labelled with the start-distance resource string, and PingNum further
                    // down with the vertical-number string.
                    case AllVelParams.IP:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.IP,
                        Resources.strStartDis, ""));
                        break;
                    case AllVelParams.VelProType:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.VelProType,
                        Resources.strVelProType, ""));
                        break;
                    case AllVelParams.ImpulseNumToWater:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.ImpulseNumToWater,
                        Resources.strImpulseNumToWater, ""));
                        break;
                    case AllVelParams.BinsNum:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.BinsNum, Resources.strBinsNum, ""));
                        break;
                    case AllVelParams.TMeanWaterVel:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.TMeanWaterVel,
                        Resources.strMeanWaterVel, ""));
                        break;
                    case AllVelParams.WaterDepth:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.WaterDepth,
                        Resources.strWaterDepth, ""));
                        break;
                    case AllVelParams.PingNum:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.PingNum,
                        Resources.strVerticalNum, ""));
                        break;
                    case AllVelParams.Duration:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Duration,
                        Resources.strDuration, ""));
                        break;
                    case AllVelParams.Temperature:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Temperature,
                        Resources.strTemperature, ""));
                        break;
                    case AllVelParams.Area:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.Area,
                        Resources.strArea, ""));
                        break;
                    case AllVelParams.PingSurface:
                        SelectedInfo.Add(new FVerticalVelocity.DataStruct.BaseVelStruct(AllVelParams.PingSurface,
                        Resources.strPingSurface, ""));
                        break;
                }
            }
        }

        /// <summary>
        /// 窗体关闭的时候将一些属性设置为默认值
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The viewer's data is cleared only when the panel really closes; with HideOnClose
            // the form stays alive and a reshown panel keeps its rows.
            if (!HideOnClose)
                infoViewer1.ClearData();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 设置状态窗口的列头栏宽度
        /// </summary>
        private void SetViewColumsWidth()
        {
            // Both columns get (viewer width - 20) / 2 with integer division; a 300-pixel viewer
            // gives two 140-pixel columns and leaves 20 pixels spare.
            if (infoViewer1.Columns.Count > 0)
            {
                foreach (ColumnHeader ch in infoViewer1.Columns)
                {
                    ch.Width = (this.infoViewer1.Width - 20) / 2;
                }
            }
        }

        /// <summary>
        /// 窗体打开发生变化的的时候激发此函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FVerticalParameterForm_DockStateChanged(object sender, EventArgs e)
        {
            // Only the transition to hidden notifies the owner; showing or redocking the panel
            // does nothing here.
            if (IsHidden)
            {
                ChangeMenuView();
            }
        }

        /// <summary>
        /// Keeps the two columns splitting the width evenly whenever the viewer is resized.
        /// </summary>
        private void infoViewer1_SizeChanged(object sender, EventArgs e)
        {
            SetViewColumsWidth();
        }

        /// <summary>
        /// 转换显示的长度和速度单位
        /// </summary>
        private void ChangeUnitLabelInfos()
        {
            #region 修改参数面板根据单位信息的变化显示的面板单位的变化
            // The event can be raised from a non-UI thread, so the rebuild is marshalled with
            // Invoke; the synchronous call blocks the raiser until the UI thread has rebuilt
            // SelectedInfo.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(this.cd));
            }
            #endregion
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created context menu, so disposing it releases that
            // menu along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
        /// <summary>
        /// Adapts the EventHandler signature needed by Invoke to the Load handler, which ignores
        /// its arguments, so nulls are passed.
        /// </summary>
        private void cd(object sender, EventArgs e)
        {
            FVerticalParameterForm_Load(null,null);
        }

        #endregion

        /// <summary>
        /// Designer container that owns contextMenuStrip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Name and value columns of infoViewer1; their widths are managed by SetViewColumsWidth.
        /// </summary>
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chValue;
        /// <summary>
        /// Toolbar button hosted in toolStrip1.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbConfigure;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Context menu created with the components container.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfig;
    }
}
