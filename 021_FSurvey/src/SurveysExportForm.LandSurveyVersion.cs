/*
 * Windows Forms dialog logic for exporting survey results: it restores earlier export choices from
 * the "SurveyExport" settings section, turns survey input into an iSurveyConvert kept in srcData,
 * and writes the choices back when the dialog closes with OK. Input comes either through InitData,
 * which sorts a list of flow items by runtime type into a SurveyData and keeps stake points in
 * stakeDatas, or through LoadData, which reads a dat file and, when that file yields a plug-in,
 * uses the plug-in's converter. LoadData builds its mode list from ExportType and matches plug-in
 * targets against stakeDatas, both of which InitData sets, so calling InitData first gives
 * LoadData those values. The Shown handler hooks message boxes to UpdateFormData and
 * UpdateFormDataError, and the export button fills compareEnddata from the selected attribute
 * items before raising UpdateFormData.
 */
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        /// <summary>
        /// Restores the last saved choices. Slot 0 of the settings array holds the save path, slot
        /// 1 the group name, slot mUserIndex + SettingIndex the mode name, and the slots named by
        /// the Number* constants hold attribute names.
        /// </summary>
        public SurveysExportForm()
        {
            InitializeComponent();
            // Entries are nullable pairs, so a missing entry gives null through ?.Value.
            // Convert.ToString turns that null into an empty string, which then matches no list
            // item.
            KeyValuePair<string, object>?[] configValues = CSettingIni.Instance.GetValues("SurveyExport");
            try // 读取导出配置文件
            {
                textBoxSavePath.Text = Convert.ToString(configValues[0]?.Value);
                var index1 = cbParGroup.Items.IndexOf(Convert.ToString(configValues[1]?.Value));
                // IndexOf returns -1 for a name that is not in the list, and assigning -1 leaves
                // the group box with nothing selected.
                cbParGroup.SelectedIndex = (index1 >= 0) ? index1 : -1;

                // The mode list is searched by display name, and the first item whose Name equals
                // the saved mode text is selected before the loop stops.
                foreach (object item in listBoxMode.Items)
                {
                    if (((ComboxItem)item).Name == Convert.ToString(configValues[mUserIndex + SettingIndex]?.Value))
                    {
                        listBoxMode.SelectedItem = item;
                        break;
                    }
                }

                // Every attribute item is compared with every saved attribute slot, so an item
                // whose Name equals any saved value gets its index selected. A Number* index past
                // the end of the settings array throws, and that exception is handled by the catch
                // below.
                for (int i = 0; i < listBoxAttr.Items.Count; i++)
                {
                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberI]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberN]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberE]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberZ]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberX]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberY]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberH]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberDesignE]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberDesignN]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberDesignZ]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberDesignX]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberDesignY]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveEDis]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveNDis]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveEErr]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveNErr]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveZDis]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberMoveZErr]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberVCell0]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberVCell1]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberIntensityE0]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberIntensityE1]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberIntensityE2]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberIntensityE3]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberRelevanceCell0]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberQcell]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberECell0]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberECell1]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberECell2]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }

                    if ((listBoxAttr.Items[i] as ComboxItem).Name == Convert.ToString(configValues[NumberECell3]?.Value))
                    {
                        listBoxAttr.SelectedIndex = i;
                    }
                    listBoxAttr.SelectedIndex = 1;
                }
            }
            catch (Exception ex)
            {
            }
            // This runs after the try block, so index 1 is selected even when reading the settings
            // threw partway through.
            listBoxAttr.SelectedIndex = 1;
        }

        /// <summary>
        /// A non-null CMainFrameSurvey.BtnSurvey replaces the path restored by the constructor,
        /// because Shown runs after construction. Each time this handler runs, it adds one more
        /// message handler to each of the two events.
        /// </summary>
        private void SurveyExportForm_Shown(object sender, EventArgs e)
        {
            if (CMainFrameSurvey.BtnSurvey != null)
            {
                textBoxSavePath.Text = CMainFrameSurvey.BtnSurvey;
            }

            // UpdateFormData is raised by sbDesEX_Click after compareEnddata has been refreshed,
            // and this handler then reports success to the user.
            UpdateFormData += new EventHandler((obj, ea) => {
                MessageBox.Show(Properties.Resources.strExportSuccess);
            });

            // Shows the failure text from the resources whenever UpdateFormDataError is raised.
            UpdateFormDataError += new EventHandler((obj, ea) => {
                MessageBox.Show(Properties.Resources.strExportFail);
            });
        }

        // isSurvey是否文件导出施测点
        public void InitData(List<iFlowInfo> list, CDataSource s, FrmDataExportHelper.ExportFileType type, bool isSurvey = false)
        {
            // Sets the label to the export format. A type not listed here leaves the label text as
            // it was.
            switch (type)
            {
                case FrmDataExportHelper.ExportFileType.EXCEL:
                    this.labelFileType.Text = "Excel";
                    break;
                case FrmDataExportHelper.ExportFileType.Dat:
                    this.labelFileType.Text = "Dat";
                    break;
                case FrmDataExportHelper.ExportFileType.CASS:
                    this.labelFileType.Text = "CASS";
                    break;
                case FrmDataExportHelper.ExportFileType.MicroDat:
                    this.labelFileType.Text = "MicroDat";
                    break;
                default:
                    break;
            }

            // The CASS and MicroDat formats hide the parameter button, matching what LoadData does
            // for those two types.
            if (type == FrmDataExportHelper.ExportFileType.CASS)
            {
                this.buttonParmseSet.Visible = false;
            }

            if (type == FrmDataExportHelper.ExportFileType.MicroDat)
            {
                this.buttonParmseSet.Visible = false;
            }

            // These fields are shared with LoadData. That method switches on ExportType to build
            // its mode list, so the type stored here decides which modes it offers.
            this.surveyList = list;
            this.ExportType = type;

            // Collects items of the known kinds so they can be merged per station below. Items of
            // any other type are ignored.
            SurveyData surveyData = new SurveyData();

            // Each check runs on its own, so an item whose runtime type matches more than one
            // check is passed to each matching branch.
            foreach (iFlowInfo item in list)
            {
                if (item is ResultData)
                {
                    ResultData iResultData = (ResultData)item;
                    // When CellNumH is 4, the value 4 is passed on to AddResultData. Every other
                    // CellNumH value uses the one-argument overload.
                    if (iResultData.CellNumH == 4)
                    {
                        surveyData.AddResultData(iResultData, 4); //过滤四等水准测量
                    }
                    else
                    {
                        surveyData.AddResultData(iResultData);
                    }
                }

                if (item is MoveTrackData)
                {
                    surveyData.AddMoveTrackData((MoveTrackData)item);
                }

                if (item is CDefinePoint)
                {
                    surveyData.AddDefinePointData((CDefinePoint)item);
                }

                if (item is CStakePoint)
                {
                    // Stake points are not put into surveyData. They are kept in stakeDatas, where
                    // LoadData later looks them up by PointNo to fill design coordinates and
                    // displacements.
                    stakeDatas.Add((CStakePoint)item);
                }

                if (item is CMoveData)
                {
                    surveyData.AddMoveData((CMoveData)item);
                }
            }

            // When isSurvey is true, the first mode named "测站点" is selected. If no mode has that
            // name, index stays 0 and the first mode in the list is selected.
            if (isSurvey)
            {
                int index = 0;
                for (int i = 0; i < listBoxMode.Items.Count; i++)
                {
                    if (((ComboxItem)listBoxMode.Items[i]).Name == "测站点")
                    {
                        index = i;
                        break;
                    }
                }

                listBoxMode.SelectedIndex = index;
            }

            // Merges the collected items into one SingleStationData per station, using the
            // coordinate system from the data source's compensation parameters.
            List<SingleStationData> surveys = surveyData.CombineSingleStationData(s.CompPara.CoorSys, true);
            // CASS and MicroDat exports call CombineError on each station before the converter is
            // built. Excel and Dat exports skip this step.
            if ((type == FrmDataExportHelper.ExportFileType.CASS) ||
                type == FrmDataExportHelper.ExportFileType.MicroDat)
            {
                surveys.ForEach(s1 => s1.CombineError());
            }

            // Replaces any earlier converter, so only the data from the latest InitData call is
            // exported.
            srcData = new iSurveyConvert(surveys, s.CompPara);
        }

        /// <summary>
        /// Fills the mode list for ExportType, then loads a plug-in and a data source from the same
        /// dat file. With a plug-in, its converter becomes srcData; without one, a converter is
        /// built from the file's iSurveys. In every path it returns the file's iSurveys and sets
        /// isSurvey from the plug-in resource name of the operation type.
        /// </summary>
        public iSurveyConvert LoadData(string datName)
        {
            SurveyClassify sc;
            string[] opts;

            // Options are appended to whatever listBoxMode already holds. Each ComboxItem pairs
            // the option text with SurveyClassify.GetIndex(opt), and that Data value is what
            // SelectedMode is later compared against.
            switch (ExportType)
            {
                case FrmDataExportHelper.ExportFileType.EXCEL:
                    this.labelFileType.Text = "Excel";
                    sc = new SurveyClassify(FrmDataExportHelper.ExportFileType.EXCEL);
                    opts = sc.GetOptsStrings();
                    foreach (string opt in opts)
                    {
                        this.listBoxMode.Items.Add(new ComboxItem(opt, SurveyClassify.GetIndex(opt)));
                    }
                    break;
                case FrmDataExportHelper.ExportFileType.Dat:
                    this.labelFileType.Text = "Dat";
                    sc = new SurveyClassify(FrmDataExportHelper.ExportFileType.Dat);
                    opts = sc.GetOptsStrings();
                    foreach (string opt in opts)
                    {
                        this.listBoxMode.Items.Add(new ComboxItem(opt, SurveyClassify.GetIndex(opt)));
                    }
                    break;
                case FrmDataExportHelper.ExportFileType.CASS:
                    this.labelFileType.Text = "CASS";
                    sc = new SurveyClassify(FrmDataExportHelper.ExportFileType.CASS);
                    opts = sc.GetOptsStrings();
                    foreach (string opt in opts)
                    {
                        this.listBoxMode.Items.Add(new ComboxItem(opt, SurveyClassify.GetIndex(opt)));
                    }
                    // As in InitData, CASS and MicroDat hide the parameter button.
                    this.buttonParmseSet.Visible = false;
                    break;
                case FrmDataExportHelper.ExportFileType.MicroDat:
                    this.labelFileType.Text = "MicroDat";
                    sc = new SurveyClassify(FrmDataExportHelper.ExportFileType.MicroDat);
                    opts = sc.GetOptsStrings();
                    foreach (string opt in opts)
                    {
                        this.listBoxMode.Items.Add(new ComboxItem(opt, SurveyClassify.GetIndex(opt)));
                    }
                    this.buttonParmseSet.Visible = false;
                    break;
                default:
                    break;
            }

            Type plugInType;
            // The out parameter plugInType is filled by the call. Only the returned plug-in object
            // decides which branch follows.
            IPlugIn plugIn = CFileIO.LoadPlugInFromDat(datName, out plugInType);
            // The data source is read from the same file. Its CompPara.Project gives the prefix of
            // the output file names, and its iSurveys are used when there is no plug-in.
            CDataSource dataSource = CFileIO.LoadDataFromDat(datName);
            if (plugIn != null)
            {
                // The plug-in object must implement IExportModule, otherwise this cast throws
                // InvalidCastException.
                IExportModule iEM = (IExportModule)plugIn;
                iSurveyConvert iSC = iEM.QuerySurveyConvert();
                // Selects the first mode whose Data equals the integer value of the converter's
                // SelectedMode. If Data holds an int of the same value, Equals matches; otherwise
                // nothing is selected.
                foreach (ComboxItem item in listBoxMode.Items)
                {
                    if (item.Data.Equals((int)iSC.SelectedMode))
                    {
                        listBoxMode.SelectedItem = item;
                        break;
                    }
                }
                // When the plug-in description contains "施测", the "测站点" mode replaces the
                // selection made just above.
                if (plugIn.Description.Contains("施测"))
                {
                    foreach (ComboxItem item in listBoxMode.Items)
                    {
                        if (item.Name == "测站点")
                        {
                            listBoxMode.SelectedItem = item;
                            break;
                        }
                    }

                    foreach (var RealSurveyList in iSC.SurveyDatas)
                    {
                        foreach (var RealSurvey in RealSurveyList)
                        {
                            if (RealSurvey != null)
                            {
                                string strStopName = RealSurvey.ZCStatOriPara.StationName;
                                // A station with a null or empty name is named after its position
                                // in its list. For example, the third survey of a list becomes
                                // "2", because IndexOf is zero-based.
                                if (strStopName == null || strStopName == "")
                                {
                                    int surveyIndex = RealSurveyList.IndexOf(RealSurvey);
                                    strStopName = surveyIndex.ToString();
                                }

                                // Index i is used for TargetData, StationRejParaList and
                                // TargetRejPara together, so the last two must have at least as
                                // many entries as TargetData.
                                for (int i = 0; i < RealSurvey.TargetData.Count; i++)
                                {
                                    CStakePoint stakePoint = new CStakePoint();
                                    stakePoint.PointNo = RealSurvey.TargetData[i].Name;
                                    // The averaged Y value becomes the north coordinate and the
                                    // averaged X value becomes the east coordinate.
                                    stakePoint.MotionN = RealSurvey.TargetData[i].AvgCoord.ValueY;
                                    stakePoint.MotionE = RealSurvey.TargetData[i].AvgCoord.ValueX;
                                    stakePoint.MotionZ = RealSurvey.TargetData[i].AvgCoord.ValueZ;
                                    stakePoint.Measure_DateTime = RealSurvey.ZCDevOriPara.dateTime.ToString();
                                    stakePoint.Time = RealSurvey.ZCDevOriPara.dateTime;
                                    stakePoint.MeasurePeoject = strStopName;

                                    // Each value starts at 0 and is passed by ref to Get under its
                                    // key. The height value is read under "RejectHErr".
                                    double RejectNErr = 0;
                                    double RejectEErr = 0;
                                    double RejectZErr = 0;
                                    RealSurvey.StationRejParaList[i].Get("RejectNErr", ref RejectNErr);
                                    RealSurvey.StationRejParaList[i].Get("RejectEErr", ref RejectEErr);
                                    RealSurvey.StationRejParaList[i].Get("RejectHErr", ref RejectZErr);
                                    stakePoint.DesignN = RealSurvey.TargetRejPara[i].RejectNErr;
                                    stakePoint.DesignE = RealSurvey.TargetRejPara[i].RejectEErr;
                                    //当目标未被剔除时剔除量为0
                                    if (stakePoint.DesignN == 0)
                                    {
                                        stakePoint.DesignN = RejectNErr;
                                    }

                                    if (stakePoint.DesignE == 0)
                                    {
                                        stakePoint.DesignE = RejectEErr;
                                    }

                                    // Uses the first stake point with the same PointNo. Its design
                                    // values replace the rejection-based DesignN and DesignE set
                                    // above, and each displacement is the difference scaled by
                                    // 1000. For example, MotionE 100.0125 against E 100.0100 gives
                                    // MoveE 2.5.
                                    for (int j = 0; j < this.stakeDatas.Count; j++)
                                    {
                                        var stakePoint2 = this.stakeDatas[j];
                                        if (stakePoint2.PointNo == stakePoint.PointNo)
                                        {
                                            stakePoint.E = stakePoint2.E;
                                            stakePoint.N = stakePoint2.N;
                                            stakePoint.Z = stakePoint2.Z;
                                            stakePoint.StakeEType = stakePoint2.StakeEType;
                                            stakePoint.StakeNType = stakePoint2.StakeNType;
                                            stakePoint.StakeHType = stakePoint2.StakeHType;
                                            stakePoint.DesignN = stakePoint2.DesignN;
                                            stakePoint.DesignE = stakePoint2.DesignE;
                                            stakePoint.MoveE = (stakePoint.MotionE - stakePoint2.E) * 1000;
                                            stakePoint.MoveN = (stakePoint.MotionN - stakePoint2.N) * 1000;
                                            stakePoint.MoveZ = (stakePoint.MotionZ - stakePoint2.Z) * 1000;
                                            // GetErr receives the unscaled E and N differences
                                            // together with the three rejection values, and writes
                                            // its results into stakePoint through ref.
                                            CStakePoint.GetErr(stakePoint.MotionE - stakePoint2.E, stakePoint.MotionN - stakePoint2.N, RejectZErr, RejectEErr, RejectNErr, ref stakePoint);
                                            break;
                                        }
                                        // When the loop reaches the last stake point without a
                                        // match, E, N and Z are set to 0. If stakeDatas is empty,
                                        // the loop never runs and these fields keep the values
                                        // CStakePoint starts with.
                                        if (j == this.stakeDatas.Count - 1)
                                        {
                                            stakePoint.E = 0;
                                            stakePoint.N = 0;
                                            stakePoint.Z = 0;
                                        }
                                    }

                                    // Each target produces one stake point, appended to this
                                    // survey's TargetStakeData in the same order as TargetData.
                                    RealSurvey.TargetStakeData.Add(stakePoint);
                                }

                                foreach (var itm in iSC.SurveyDatas)
                                {
                                    // The generated name is written back only when the stored name
                                    // is null or empty, so the output file name never has an empty
                                    // station part.
                                    if (string.IsNullOrEmpty(RealSurvey.ZCStatOriPara.StationName))
                                    {
                                        RealSurvey.ZCStatOriPara.StationName = strStopName;
                                    }

                                    // The existence check adds ".out" to the name passed to
                                    // Export, so a survey whose "project+station.out" file already
                                    // exists is not exported again.
                                    if (!File.Exists(dataSource.CompPara.Project + "+" + RealSurvey.ZCStatOriPara.StationName + ".out"))
                                    {
                                        RealSurvey.Export(0, 0, dataSource.CompPara.Project + "+" + RealSurvey.ZCStatOriPara.StationName);
                                    }
                                }
                            }
                        }
                    }

                    // The plug-in's own converter becomes srcData, so anything built earlier by
                    // InitData is replaced.
                    srcData = iSC;
                    Type t = (new SurveyConvertToOther(iSC.ToSurveyLibDatas(), iSC.CoorSys)).operationType();
                    isSurvey = false;
                    string fileName = CFileIO.GetPlugInResource(t);
                    // A resource name of "Dat", "EXCEL" or "SXLSX" sets isSurvey to false. Any
                    // other name, including null, sets it to true.
                    switch (fileName)
                    {
                        case "Dat":
                        case "EXCEL":
                        case "SXLSX":
                            this.isSurvey = false;
                            break;
                        default:
                            this.isSurvey = true;
                            break;
                    }
                }
                else
                {
                    // Plug-ins whose description lacks "施测" only get a mode selection and an
                    // isSurvey value. No stake points are built and nothing is exported here.
                    foreach (ComboxItem item in listBoxMode.Items)
                    {
                        if (item.Data.Equals((int)iSC.SelectedMode))
                        {
                            listBoxMode.SelectedItem = item;
                            break;
                        }
                    }

                    Type t = (new SurveyConvertToOther(iSC.ToSurveyLibDatas(), iSC.CoorSys)).operationType();
                    string fileName = CFileIO.GetPlugInResource(t);
                    switch (fileName)
                    {
                        case "Dat":
                        case "EXCEL":
                        case "SXLSX":
                            this.isSurvey = false;
                            break;
                        default:
                            this.isSurvey = true;
                            break;
                    }

                    srcData = iSC;
                }
            }
            else
            {
                switch (dataSource.detailType)
                {
                    case (int)CDataSource.tagDetailType.DetailType_VH:
                        // The "测站单元" selection sits inside both survey loops, so it happens only
                        // when the file contains at least one survey. Each further survey repeats
                        // the same selection.
                        foreach (var singleSurvey in dataSource.iSurveys)
                        {
                            foreach (var survey in singleSurvey)
                            {
                                foreach (ComboxItem item in listBoxMode.Items)
                                {
                                    if (item.Name == "测站单元")
                                    {
                                        listBoxMode.SelectedItem = item;
                                        break;
                                    }
                                }
                            }
                        }

                        // Builds the converter from the file's surveys and compensation
                        // parameters. The VH case keeps this converter, because the check after
                        // the switch rebuilds it only for other detail types.
                        srcData = new iSurveyConvert(dataSource.iSurveys, dataSource.CompPara);
                        Type t = (new SurveyConvertToOther(((iSurveyConvert)srcData).ToSurveyLibDatas(), ((iSurveyConvert)srcData).CoorSys)).operationType();

                        isSurvey = false;
                        string fileName = CFileIO.GetPlugInResource(t);
                        switch (fileName)
                        {
                            case "Dat":
                            case "EXCEL":
                            case "SXLSX":
                                this.isSurvey = false;
                                break;
                            default:
                                this.isSurvey = true;
                                break;
                        }

                        if (ExportType == FrmDataExportHelper.ExportFileType.CASS ||
                            ExportType == FrmDataExportHelper.ExportFileType.MicroDat)
                        {
                            srcData.selectedModes.Clear(); //清除导出格式
                            // Rebuilds the export modes from the mode list, survey by survey. A
                            // survey whose plug-in name contains "导线" adds the first
                            // traverse-named item it meets and ends the method at once. For other
                            // surveys, items whose code is in the listed set are added once per
                            // survey that is not skipped, so two such surveys add a matching mode
                            // twice.
                            foreach (ComboxItem item in this.listBoxMode.Items)
                            {
                                foreach (var iS in dataSource.iSurveys)
                                {
                                    foreach (var iSource in iS)
                                    {
                                        if (iSource.SurveyPlugInName.Contains("水准"))
                                        {
                                            continue; //排除四等水准
                                        }
                                        if (iSource.SurveyPlugInName.Contains("导线"))
                                        {
                                            if (item.Name == "导线设计数据")
                                            {
                                                srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                                // This early return leaves the mode list with this
                                                // single traverse entry and skips any mode items
                                                // that have not been examined yet.
                                                return dataSource.iSurveys;
                                            }
                                            if (item.Name == "导线测站数据")
                                            {
                                                srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                                return dataSource.iSurveys;
                                            }
                                            if (item.Name == "导线测站点数据")
                                            {
                                                srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                                return dataSource.iSurveys;
                                            }
                                        }
                                        // These code checks also run for "导线" surveys when the
                                        // current item is not one of the three traverse names.
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.RealSurveyData)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.AttiDistance)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.DefineData)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.ZCStationOriPara)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.ZCTargetOriPara)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.MetroPara)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.TargetDis)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                        if ((int)item.Data == (int)FSurvey.SurveyClassify.ConstXYHpars.StationPointData)
                                        {
                                            srcData.selectedModes.Add(new ComboxItem(item.Name, item.Data));
                                        }
                                    }
                                }

                            }
                        }
                        break;
                    default:
                        break;
                }

                // Every non-plug-in source other than VH gets a fresh converter here. The VH
                // branch keeps the converter it built.
                if (dataSource.detailType != (int)CDataSource.tagDetailType.DetailType_VH)
                {
                    srcData = new iSurveyConvert(dataSource.iSurveys, dataSource.CompPara);
                }
            }

            // The returned value is the data source's iSurveys in every branch, whichever
            // converter was kept in srcData.
            return dataSource.iSurveys;
        }

        /// <summary>
        /// Only an OK result changes the path. Cancelling the dialog keeps the current text.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxSavePath.Text = saveFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Fills the given list with ParNameAndData entries that pair a short label with its
        /// RecordAttr code. SaveParameters reads listBoxAttr by position (int)RecordAttr, so a list
        /// filled here returns the right entry only while each item's position equals its code's
        /// integer value.
        /// </summary>
        private void RefreshParName(ListBox listbox)
        {
            listbox.DisplayMember = "Name";
            listbox.ValueMember = "Data";

            //常规测量
            listbox.Items.Add(new ParNameAndData("E", SurveysExportForm.RecordAttr.NumberE));
            listbox.Items.Add(new ParNameAndData("N", SurveysExportForm.RecordAttr.NumberN));
            listbox.Items.Add(new ParNameAndData("Z", SurveysExportForm.RecordAttr.NumberZ));
            listbox.Items.Add(new ParNameAndData("IX", SurveysExportForm.RecordAttr.NumberImageX));
            listbox.Items.Add(new ParNameAndData("IY", SurveysExportForm.RecordAttr.NumberImageY));
            listbox.Items.Add(new ParNameAndData("H", SurveysExportForm.RecordAttr.NumberH));

            listbox.Items.Add(new ParNameAndData("DesignE", SurveysExportForm.RecordAttr.NumberDesignE));
            listbox.Items.Add(new ParNameAndData("DesignN", SurveysExportForm.RecordAttr.NumberDesignN));
            listbox.Items.Add(new ParNameAndData("DesignZ", SurveysExportForm.RecordAttr.NumberDesignZ));
            listbox.Items.Add(new ParNameAndData("DesignIX", SurveysExportForm.RecordAttr.NumberDesignImageX));
            listbox.Items.Add(new ParNameAndData("DesignIY", SurveysExportForm.RecordAttr.NumberDesignImageY));

            listbox.Items.Add(new ParNameAndData("MoveEDis", SurveysExportForm.RecordAttr.NumberMoveEDis));
            listbox.Items.Add(new ParNameAndData("MoveNDis", SurveysExportForm.RecordAttr.NumberMoveNDis));
            listbox.Items.Add(new ParNameAndData("MoveEErr", SurveysExportForm.RecordAttr.NumberMoveEErr));
            listbox.Items.Add(new ParNameAndData("MoveNErr", SurveysExportForm.RecordAttr.NumberMoveNErr));
            listbox.Items.Add(new ParNameAndData("MoveIXDis", SurveysExportForm.RecordAttr.NumberMoveIXDis));
            listbox.Items.Add(new ParNameAndData("MoveIYDis", SurveysExportForm.RecordAttr.NumberMoveIYDis));
            listbox.Items.Add(new ParNameAndData("MoveIXErr", SurveysExportForm.RecordAttr.NumberMoveIXErr));
            listbox.Items.Add(new ParNameAndData("MoveIYErr", SurveysExportForm.RecordAttr.NumberMoveIYErr));
            listbox.Items.Add(new ParNameAndData("MoveHDis", SurveysExportForm.RecordAttr.NumberMoveZDis));
            listbox.Items.Add(new ParNameAndData("MoveHErr", SurveysExportForm.RecordAttr.NumberMoveZErr));

            //高程测量
            listbox.Items.Add(new ParNameAndData("VCell0", SurveysExportForm.RecordAttr.Vcell0));
            listbox.Items.Add(new ParNameAndData("VCell1", SurveysExportForm.RecordAttr.Vcell1));

            //分量测量
            listbox.Items.Add(new ParNameAndData("ECell0", SurveysExportForm.RecordAttr.Ecell0));
            listbox.Items.Add(new ParNameAndData("ECell1", SurveysExportForm.RecordAttr.Ecell1));
            listbox.Items.Add(new ParNameAndData("ECell2", SurveysExportForm.RecordAttr.Ecell2));
            listbox.Items.Add(new ParNameAndData("ECell3", SurveysExportForm.RecordAttr.Ecell3));

            listbox.Items.Add(new ParNameAndData("IntensityECell0", SurveysExportForm.RecordAttr.IntensityEcell0));
            listbox.Items.Add(new ParNameAndData("IntensityECell1", SurveysExportForm.RecordAttr.IntensityEcell1));
            listbox.Items.Add(new ParNameAndData("IntensityECell2", SurveysExportForm.RecordAttr.IntensityEcell2));
            listbox.Items.Add(new ParNameAndData("IntensityECell3", SurveysExportForm.RecordAttr.IntensityEcell3));

            listbox.Items.Add(new ParNameAndData("RelevancesCell", SurveysExportForm.RecordAttr.RelevancesCell));
            listbox.Items.Add(new ParNameAndData("QCell", SurveysExportForm.RecordAttr.QCell));
        }

        /// <summary>
        /// Set by the first InitComboBox call, so later calls return at once and keep the user's
        /// selection.
        /// </summary>
        public bool isInitComBox = false;

        /// <summary>
        /// Replaces the attribute list with fifteen fixed traverse columns whose Data runs from 0
        /// to 14, then preselects "带号" when a belt number is set, followed by the four "坐标" vector
        /// and displacement columns.
        /// </summary>
        public void InitComboBox(CCompensatePara compPara) //导线导出用
        {
            if (isInitComBox == true)
            {
                return;
            }

            isInitComBox = true;
            // Clearing removes any items added before, including restored selections, so the
            // constructor's attribute choices do not carry over into this list.
            listBoxAttr.Items.Clear();
            listBoxAttr.DisplayMember = "Name";
            listBoxAttr.ValueMember = "Data";

            listBoxAttr.Items.Add(new ComboxItem("点x", 0));
            listBoxAttr.Items.Add(new ComboxItem("点y", 1));
            listBoxAttr.Items.Add(new ComboxItem("带号", 2));
            listBoxAttr.Items.Add(new ComboxItem("两点间距坐标方位角", 3));
            listBoxAttr.Items.Add(new ComboxItem("两点间距垂距", 4));
            // The bracket strings wrap the qualifier text. The name searches below rebuild the
            // same concatenation, so a change to either side must be made in both places.
            listBoxAttr.Items.Add(new ComboxItem("x" + TextValueConvertor.BracketLeft + "相对于测量基准点" + TextValueConvertor.BracketRight, 5));
            listBoxAttr.Items.Add(new ComboxItem("y" + TextValueConvertor.BracketLeft + "相对于测量基准点" + TextValueConvertor.BracketRight, 6));
            listBoxAttr.Items.Add(new ComboxItem("x方向位移" + TextValueConvertor.BracketLeft + "差值" + TextValueConvertor.BracketRight, 7));
            listBoxAttr.Items.Add(new ComboxItem("y方向位移" + TextValueConvertor.BracketLeft + "差值" + TextValueConvertor.BracketRight, 8));
            listBoxAttr.Items.Add(new ComboxItem("位移总量" + TextValueConvertor.BracketLeft + "差值" + TextValueConvertor.BracketRight, 9));
            listBoxAttr.Items.Add(new ComboxItem("位移槽中误差" + TextValueConvertor.BracketLeft + "差值" + TextValueConvertor.BracketRight, 10));
            listBoxAttr.Items.Add(new ComboxItem("x方向矢量" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight, 11));
            listBoxAttr.Items.Add(new ComboxItem("y方向矢量" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight, 12));
            listBoxAttr.Items.Add(new ComboxItem("x方向位移" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight, 13));
            listBoxAttr.Items.Add(new ComboxItem("y方向位移" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight, 14));

            // Whether each SelectedItem assignment adds to the selection or replaces it depends on
            // the list box's SelectionMode. With a multi-select mode, the belt number and the four
            // coordinate columns all end up selected.
            if (compPara.CoorSys.BeltNum > 0)
            {
                foreach (object item in listBoxAttr.Items)
                {
                    if (((ComboxItem)item).Name == "带号")
                    {
                        listBoxAttr.SelectedItem = item;
                        break;
                    }
                }
            }

            foreach (object item in listBoxAttr.Items)
            {
                if (((ComboxItem)item).Name == "x方向矢量" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight)
                {
                    listBoxAttr.SelectedItem = item;
                    break;
                }
            }
            foreach (object item in listBoxAttr.Items)
            {
                if (((ComboxItem)item).Name == "y方向矢量" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight)
                {
                    listBoxAttr.SelectedItem = item;
                    break;
                }
            }
            foreach (object item in listBoxAttr.Items)
            {
                if (((ComboxItem)item).Name == "x方向位移" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight)
                {
                    listBoxAttr.SelectedItem = item;
                    break;
                }
            }
            foreach (object item in listBoxAttr.Items)
            {
                if (((ComboxItem)item).Name == "y方向位移" + TextValueConvertor.BracketLeft + "坐标" + TextValueConvertor.BracketRight)
                {
                    listBoxAttr.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Refreshes compareEnddata before raising UpdateFormData, so handlers see the current
        /// selection. The handler added in Shown then shows the success message.
        /// </summary>
        private void sbDesEX_Click(object sender, EventArgs e)
        {
            UpdateComparation();
            UpdateFormData?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Stays null until the export button is first clicked. After that it holds the Data codes
        /// of the selected attribute items.
        /// </summary>
        public List<int> compareEnddata = null;

        /// <summary>
        /// 更新比较
        /// </summary>
        private void UpdateComparation()
        {
            // Each selected item is read as a ComboxItem and its Data is unboxed to int. For
            // example, selecting "点x" and "带号" from InitComboBox's list gives the codes 0 and 2.
            List<int> nums = new List<int>();
            ListBox.SelectedObjectCollection selItms = listBoxAttr.SelectedItems;

            for (int i = 0; i < listBoxAttr.SelectedItems.Count; i++)
            {
                nums.Add((int)((ComboxItem)selItms[i]).Data);
            }

            // A new list replaces the old reference, so a list taken earlier by another caller is
            // not changed.
            compareEnddata = nums;
        }

        /// <summary>
        /// Only a DialogResult of OK stores the parameters and writes the settings file. Cancel and
        /// every other result leave the stored settings unchanged.
        /// </summary>
        private void _FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult ds = new DialogResult();
            ds = this.DialogResult;

            switch (ds)
            {
                case DialogResult.OK:
                    // SaveParameters must run before Save, because Save writes whatever the
                    // settings object holds at that moment.
                    SaveParameters();
                    CSettingIni.Instance.Save();
                    break;
                case DialogResult.Cancel:
                    break;
                default:
                    break;
            }
        }

        //保存设置参数
        public void SaveParameters()
        {
            // The constructor reads slot 0 as the save path and slot 1 as the group name, so these
            // first entries must keep their order. The mode entry becomes an empty string when no
            // mode is selected, and every attribute entry is the ParName of the item found at its
            // RecordAttr position.
            KeyValuePair<string, object>?[] configValues =
            {
                new KeyValuePair<string, object>("SavePath", textBoxSavePath.Text),
                new KeyValuePair<string, object>("Groups", cbParGroup.Text),

                new KeyValuePair<string, object>("Modes", listBoxMode.SelectedItem == null ? string.Empty : ((ComboxItem)listBoxMode.SelectedItem).Name),

                new KeyValuePair<string, object>("NumberE", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberE]).ParName),
                new KeyValuePair<string, object>("NumberN", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberN]).ParName),
                new KeyValuePair<string, object>("NumberZ", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberZ]).ParName),
                new KeyValuePair<string, object>("NumberImageX", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberImageX]).ParName),
                new KeyValuePair<string, object>("NumberImageY", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberImageY]).ParName),
                new KeyValuePair<string, object>("NumberH", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberH]).ParName),
                new KeyValuePair<string, object>("DesignE", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberDesignE]).ParName),
                new KeyValuePair<string, object>("DesignN", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberDesignN]).ParName),
                new KeyValuePair<string, object>("DesignZ", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberDesignZ]).ParName),
                new KeyValuePair<string, object>("DesignImageX", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberDesignImageX]).ParName),
                new KeyValuePair<string, object>("DesignImageY", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberDesignImageY]).ParName),

                new KeyValuePair<string, object>("MoveEDis", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveEDis]).ParName),
                new KeyValuePair<string, object>("MoveNDis", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveNDis]).ParName),
                new KeyValuePair<string, object>("MoveEErr", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveEErr]).ParName),
                new KeyValuePair<string, object>("MoveNErr", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveNErr]).ParName),
                new KeyValuePair<string, object>("MoveIXDis", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveIXDis]).ParName),
                new KeyValuePair<string, object>("MoveIYDis", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveIYDis]).ParName),
                new KeyValuePair<string, object>("MoveIXErr", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveIXErr]).ParName),
                new KeyValuePair<string, object>("MoveIYErr", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveIYErr]).ParName),
                new KeyValuePair<string, object>("MoveZDis", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveZDis]).ParName),
                new KeyValuePair<string, object>("MoveZErr", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.NumberMoveZErr]).ParName),

                new KeyValuePair<string, object>("VCell0", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Vcell0]).ParName),
                new KeyValuePair<string, object>("VCell1", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Vcell1]).ParName),

                new KeyValuePair<string, object>("IntensityE0", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.IntensityEcell0]).ParName),
                new KeyValuePair<string, object>("IntensityE1", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.IntensityEcell1]).ParName),
                new KeyValuePair<string, object>("IntensityE2", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.IntensityEcell2]).ParName),
                new KeyValuePair<string, object>("IntensityE3", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.IntensityEcell3]).ParName),

                new KeyValuePair<string, object>("ECell0", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Ecell0]).ParName),
                new KeyValuePair<string, object>("ECell1", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Ecell1]).ParName),
                new KeyValuePair<string, object>("ECell2", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Ecell2]).ParName),
                new KeyValuePair<string, object>("ECell3", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.Ecell3]).ParName),

                new KeyValuePair<string, object>("RelevanceCell0", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.RelevancesCell]).ParName),
                new KeyValuePair<string, object>("QCell", ((SurveysExportForm.ParNameAndData)listBoxAttr.Items[(int)SurveysExportForm.RecordAttr.QCell]).ParName),
            };

            // Writes into the same "SurveyExport" section the constructor reads. The values reach
            // the file only when Save is called, as _FormClosing does after this method.
            CSettingIni.Instance.Update("SurveyExport", configValues);
        }

        private void buttonParmseSet_Click(object sender, EventArgs e)
        {
        }
    }
}
