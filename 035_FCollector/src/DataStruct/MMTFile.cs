/*
 * Fills a set of XML templates loaded at construction and assembles them into one survey XML
 * document, which Save writes to disk. Save records the output path, fills site information,
 * builds one Transect node per survey line and the per-reference discharge summaries inside the
 * site discharge document, then imports that document, adds one QA/QC entry per transect, appends
 * the collect section and saves. The template documents are fields that keep whatever is appended
 * to them, so transect and summary nodes from AddTransect or an earlier Save stay in place and are
 * written again. Any exception during Save is printed to the console and reported as false.
 */
using FCollector.Functions;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using HCollector;
namespace FCollector.DataStruct
{
    /// <summary>
    /// Builds a survey file by filling XML templates from the DeviceConfig folder under the program's base
    /// directory. Each section is filled in memory and then imported into the MMT document, which
    /// Save writes out.
    /// </summary>
    public class MMTFile
    {
        private String m_FilePath;
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }
        /// <summary>
        /// Folder written into each transect's PathName attribute; empty until Save sets it.
        /// </summary>
        private string m_PD0Directory;
        private XmlDocument m_XmlDoc;
        /// <summary>
        /// The output document; each Save appends its sections under its MMT root element.
        /// </summary>
        private XmlDocument m_MMTFile;
        private XmlDocument m_Site_Information;
        /// <summary>
        /// Working document that gathers Transect nodes and the Discharge_Summary before Save
        /// copies its Discharge_Data into the output.
        /// </summary>
        private XmlDocument m_Site_Discharge;
        private XmlDocument m_QA_QC;
        private XmlDocument m_Collect_Data;
        private XmlDocument m_Discharge_Summary;
        /// <summary>
        /// Per-line template; Write_Transect clones the whole document for each line, so the loaded
        /// copy itself is never filled in there.
        /// </summary>
        private XmlDocument m_Transect;
        /// <summary>
        /// Template whose child nodes supply the inner XML of each discharge summary row.
        /// </summary>
        private XmlDocument m_SingleLine;
        /// <summary>
        /// Discharge_Summary template; it receives one row per result plus Water_track and
        /// User_input rows, and keeps them across Save calls.
        /// </summary>
        private XmlDocument m_Discharge;
        /// <summary>
        /// Loaded from Collect_Data.xml; WriteCollect_Data copies its MMT/Discharge_Data into the
        /// output.
        /// </summary>
        private XmlDocument m_Collect;
        public MMTFile()
        {
            m_FilePath = String.Empty;
            m_PD0Directory = String.Empty;
            // Every template is read from DeviceConfig under the application base directory, and
            // XmlDocument.Load throws on a missing or malformed file, so the object cannot be
            // built without all of them.
            String mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MTT.mmt");
            m_XmlDoc = new XmlDocument();
            m_XmlDoc.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "MMTFile.xml");
            m_MMTFile = new XmlDocument();
            m_MMTFile.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "Site_Information.xml");
            m_Site_Information = new XmlDocument();
            m_Site_Information.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "Site_Discharge.xml");
            m_Site_Discharge = new XmlDocument();
            m_Site_Discharge.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "SingleLine.xml");
            m_SingleLine = new XmlDocument();
            m_SingleLine.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "Transect.xml");
            m_Transect = new XmlDocument();
            m_Transect.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "Discharge.xml");
            m_Discharge = new XmlDocument();
            m_Discharge.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "Collect_Data.xml");
            m_Collect = new XmlDocument();
            m_Collect.Load(mmtTemplatePath);
            mmtTemplatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceConfig", "MMTTemplate", "QA_QC.xml");
            m_QA_QC = new XmlDocument();
            m_QA_QC.Load(mmtTemplatePath);
        }
        public Boolean Save(String filePath, FSurveyLine[] surveylines, string pd0Directory = null)
        {
            try
            {
                m_FilePath = filePath;
                // A blank or whitespace pd0Directory falls back to the folder of the output file;
                // Write_Transect uses this folder to build each transect's PathName.
                m_PD0Directory = String.IsNullOrWhiteSpace(pd0Directory) ? Path.GetDirectoryName(m_FilePath) : pd0Directory;
                ((XmlElement)m_MMTFile.SelectSingleNode("MMT")).SetAttribute("Name", Path.GetFileName(m_FilePath));
                // The reference shown in site information comes from the first survey line when
                // there is one, otherwise from the current task setting.
                ReferType baseRefer = IFlowSys.IFowTask.CurRefer;
                if (surveylines != null && surveylines.Length != 0)
                {
                    baseRefer = (ReferType)surveylines[0].BackPara.Reference;
                }
                WriteSite_Information(IFlowSys.IFowTask.measureSiteInfo, baseRefer);
                // Order matters: Write_Transect and WriteDischarge_Summary fill m_Site_Discharge
                // before WriteSite_DisCharge copies it, and WriteQA_QC_Data counts the Transect
                // nodes there, so it must run after them. Both writers read surveylines.Length, so
                // a null array throws and Save returns false, while an empty array writes no
                // transects.
                Write_Transect(surveylines);
                WriteDischarge_Summary(surveylines);
                WriteSite_DisCharge();
                WriteQA_QC_Data();
                WriteCollect_Data();
                m_MMTFile.Save(m_FilePath);
                return true;
            }
            catch (Exception ex)
            {
                // The error is only printed; the in-memory documents keep whatever was appended
                // before the exception.
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public void WriteSite_Information(MeasureSiteInfo info, ReferType reference)
        {
            // An existing Site_Information node is reused and overwritten, so unlike the other
            // sections repeated calls do not add a second copy.
            XmlNode siteInfo = m_MMTFile.SelectSingleNode("MMT/Site_Information");
            if(siteInfo == null)
            {
                siteInfo = m_MMTFile.ImportNode(m_Site_Information.SelectSingleNode("MMT/Site_Information"), true);
                m_MMTFile.SelectSingleNode("MMT").AppendChild(siteInfo);
            }

            // Each lookup expects the child element to exist in the template; a missing child
            // makes SelectSingleNode return null and the assignment throws a
            // NullReferenceException.
            siteInfo.SelectSingleNode("Name").InnerText = info.SiteName;
            siteInfo.SelectSingleNode("MAC_Address").InnerText = IFlowSys.SerialNum;
            siteInfo.SelectSingleNode("Tag").InnerText = info.MeasureParty;
            siteInfo.SelectSingleNode("Note").InnerText = info.Note;
            // The reference is stored as text, for example ReferType.VTG becomes "Ref:VTG".
            siteInfo.SelectSingleNode("Refer").InnerText = GetReferenceText(reference);
            siteInfo.SelectSingleNode("Country").InnerText = info.Country;
            siteInfo.SelectSingleNode("Province").InnerText = info.Province;
            siteInfo.SelectSingleNode("City").InnerText = info.City;
            siteInfo.SelectSingleNode("County").InnerText = info.Conty;
            siteInfo.SelectSingleNode("Time").InnerText = IFlowSys.IFowTask.measureEnvironment.Wind;
            siteInfo.SelectSingleNode("Organization").InnerText = info.MeasureParty;
            siteInfo.SelectSingleNode("Parties").InnerText = IFlowSys.IFowTask.measureEnvironment.Wind;
            siteInfo.SelectSingleNode("Method").InnerText = info.InstallationMethod;
            siteInfo.SelectSingleNode("River_name").InnerText = info.RiverName;
            siteInfo.SelectSingleNode("Unit").InnerText = info.AffiliationUnit;
            siteInfo.SelectSingleNode("Staff_num").InnerText = info.StaffNum;
            siteInfo.SelectSingleNode("Section_num").InnerText = info.SiteNumber;
            siteInfo.SelectSingleNode("Water_body_use").InnerText = info.WaterSystem;
            siteInfo.SelectSingleNode("Measure_num").InnerText = info.MeasureNum;
            siteInfo.SelectSingleNode("Measure_site").InnerText = info.MeasureLocation;
            siteInfo.SelectSingleNode("Measure_date").InnerText = info.MeasureDate;
        }
        private string GetReferenceText(ReferType reference)
        {
            switch (reference)
            {
                case ReferType.GGA: return "Ref:GGA";
                case ReferType.VTG: return "Ref:VTG";
                case ReferType.None: return "No GPS";
                // Any value other than GGA, VTG or None yields the bare prefix.
                default: return "Ref:";
            }
        }
        public void LoadSite_Information(XmlNode siteInfo)
        {
            if (siteInfo == null)
            {
                // With no node given, the template's Site_Information is appended to the output
                // and read back, so the task's site fields take the template's values.
                siteInfo = m_MMTFile.ImportNode(m_Site_Information.SelectSingleNode("MMT/Site_Information"), true);
                m_MMTFile.SelectSingleNode("MMT").AppendChild(siteInfo);
            }
            // Reads back nine of the site fields into the shared task object; the rest of the node
            // is left unread.
            IFlowSys.IFowTask.measureSiteInfo.SiteName = siteInfo.SelectSingleNode("Name").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.Note = siteInfo.SelectSingleNode("Note").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.Province = siteInfo.SelectSingleNode("Province").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.Conty = siteInfo.SelectSingleNode("County").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = siteInfo.SelectSingleNode("Unit").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.Country = siteInfo.SelectSingleNode("Country").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.RiverName = siteInfo.SelectSingleNode("River_name").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.MeasureNum = siteInfo.SelectSingleNode("Measure_num").InnerText;
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = siteInfo.SelectSingleNode("Measure_date").InnerText;
        }
        public void LoadMMTCommd(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            foreach (XmlNode parame in doc.SelectNodes("MMT/Commd_Data/Project/Para"))
            {

            }
        }
        public void AddTransect()
        {
            AddTransect(this.m_Site_Discharge, "Discharge_Data");
        }
        private void AddTransect(XmlDocument parent, string node)
        {
            // ImportNode copies the template into parent's document, so m_Transect is not changed;
            // the values set below are fixed defaults, not taken from any survey line.
            XmlNode transect = parent.ImportNode(m_Transect.SelectSingleNode("Transect"), true);
            string path = "Transect_Info/";
            // Transect_Info and Transect_Play each have their own Transect_Enabled child, so both
            // are set.
            transect.SelectSingleNode(path + "Transect_Enabled").InnerText = "True";
            transect.SelectSingleNode(path + "Transect_Comment").InnerText = "None";
            path = "Transect_Play/";
            transect.SelectSingleNode(path + "Transect_Enabled").InnerText = "True";
            path = "Edge_Left/";
            transect.SelectSingleNode(path + "Distance_Left").InnerText = "0.00";
            path = "Transect_Paras/GPSParas/";
            transect.SelectSingleNode(path + "TrackDadcp").InnerText = "0.00";
            path = "Edge_Right/";
            transect.SelectSingleNode(path + "Distance_Right").InnerText = "0.00";
            path = "BottomTrackADPSystem/";
            transect.SelectSingleNode(path + "WaterTrackCoeffTopCellCount").InnerText = "F";
            path = "WaterTrackParas/";
            transect.SelectSingleNode(path + "Uvh_Beam0").InnerText = "10.00";
            path = "TransducerParas/";
            transect.SelectSingleNode(path + "Dadcp").InnerText = "0.50";
            path = "ExtdFile/";
            transect.SelectSingleNode(path + "WhetherFish").InnerText = "F";
            path = "Transect_Name/";
            transect.SelectSingleNode(path + "Transect_Prefix").InnerText = "Transect";
            path = "ProcessParas/";
            transect.SelectSingleNode(path + "Transect_Ensembles").InnerText = "150";
            path = "ReferenceParas/";
            transect.SelectSingleNode(path + "UseBottomTrack").InnerText = "0";
            // If node is not found in parent, SelectSingleNode returns null and the append throws.
            // Transects added to m_Site_Discharge this way are later counted by WriteQA_QC_Data
            // and written by Save.
            parent.SelectSingleNode(node).AppendChild(transect);
        }
        public void AddLine(XmlNode parent, FSurveyLine line)
        {

        }
        private void WriteSite_DisCharge()
        {
            // Copies the whole Discharge_Data, including every Transect and Discharge_Summary
            // appended so far, under the MMT root of the output.
            XmlNode discharge = m_MMTFile.ImportNode(m_Site_Discharge.SelectSingleNode("Discharge_Data"), true);
            m_MMTFile.SelectSingleNode("MMT").AppendChild(discharge);
        }

        private void Write_Transect(FSurveyLine[] surveylines)
        {
            // Each survey line becomes one Transect node appended to m_Site_Discharge, in array
            // order.
            for (int i = 0; i < surveylines.Length; i++)
            {
                FSurveyLine surveyLine = surveylines[i];
                // Cloning the whole template document gives each line a fresh set of nodes to fill
                // without touching m_Transect.
                XmlDocument discharge = (XmlDocument)m_Transect.Clone();
                ((XmlElement)discharge.SelectSingleNode("Transect")).SetAttribute("Checked", "T");
                XmlElement fileNode = (XmlElement)discharge.SelectSingleNode("Transect/Transect_FileName");
                string fileName = Path.GetFileName(surveyLine.FilePath);
                string pd0Directory = String.IsNullOrWhiteSpace(m_PD0Directory) ? Path.GetDirectoryName(m_FilePath) : m_PD0Directory;
                // Example: output file out\s.mmt, no pd0Directory, line file x\L1.pd0 gives
                // PathName out\L1.pd0. If the output path has no folder, the bare file name L1.pd0
                // is written.
                string pd0Path = String.IsNullOrEmpty(pd0Directory) ? fileName : Path.Combine(pd0Directory, fileName);
                fileNode.SetAttribute("PathName", pd0Path);
                // ID is the zero-based position of the line in the surveylines array.
                fileNode.SetAttribute("ID", i.ToString());
                fileNode.InnerText = fileName;
                XmlElement transectParas = (XmlElement)discharge.SelectSingleNode("Transect/Transect_Paras");
                XmlElement cmdEntries = (XmlElement)transectParas.SelectSingleNode("CmdEnties");

                int cmdCount = 0;
                string[] cmds = IFlowSys.SendCMD.ProjectCMD;
                for (int cmdIndex = 0; cmdIndex < cmds.Length; cmdIndex++)
                {
                    String commd = cmds[cmdIndex];
                    // Empty commands are skipped and cmdCount only advances for kept ones, so the
                    // numbering stays contiguous: commands "A", "", "B" become Command_Value0 = A
                    // and Command_Value1 = B.
                    if (commd == "") continue;

                    XmlElement cdata = discharge.CreateElement("Command_Value" + cmdCount.ToString());
                    cdata.InnerText = commd;
                    cmdCount++;
                    cmdEntries.AppendChild(cdata);
                }

                // ExternalFlag 1 marks earth coordinates, and Reference 1 or 2 counts as GGA; both
                // flags are written as "1" or "0" in several sections below.
                bool isEarthCoordinates = surveyLine.CurParaSet.ExternalFlag == 1;
                bool isGGA = surveyLine.CurParaSet.Reference == 1 || surveyLine.CurParaSet.Reference == 2;
                XmlElement gpsParas = (XmlElement)transectParas.SelectSingleNode("GPSParas");
                // Numeric settings are written as text with two decimals, for example 0.5 becomes
                // "0.50".
                gpsParas.SelectSingleNode("TrackDadcp").InnerText = surveyLine.CurParaSet.GPSoffset.ToString("0.00");
                gpsParas.SelectSingleNode("WhetherEarthCoordinates").InnerText = isEarthCoordinates ? "1" : "0";
                XmlElement gpsOffset = (XmlElement)transectParas.SelectSingleNode("WaterCameraOffset");
                gpsOffset.SelectSingleNode("WaterCameraOffsetX").InnerText = surveyLine.CurGPSOffset.x_offset.ToString("0.00");
                gpsOffset.SelectSingleNode("WaterCameraOffsetY").InnerText = surveyLine.CurGPSOffset.y_offset.ToString("0.00");
                XmlElement sysMode = (XmlElement)transectParas.SelectSingleNode("BottomTrackADPSystem");
                sysMode.SelectSingleNode("WaterTrackCoeffTopCellCount").InnerText = surveyLine.CurParaSet.Topmethod.ToString();
                sysMode.SelectSingleNode("WaterTrackCoeffBottomCellCount").InnerText = surveyLine.CurParaSet.Btmmethod.ToString();
                sysMode.SelectSingleNode("WaterTrackCoeffTopMethodExp").InnerText = surveyLine.CurParaSet.CoeffTop.ToString("0.00");
                sysMode.SelectSingleNode("TopOrTopLeftDeltaCell").InnerText = surveyLine.CurParaSet.Deltopcell.ToString();
                sysMode.SelectSingleNode("BottomOrBottomLeftDeltaCell").InnerText = surveyLine.CurParaSet.Delbtmcell.ToString();
                // Alpha[0] is the left-shore coefficient and Alpha[1] the right one here,
                // regardless of which bank the line started from.
                sysMode.SelectSingleNode("WaterTrackCoeffLeftShoreType").InnerText = ShoreType(surveyLine.CurParaSet.Alpha[0]).ToString();
                sysMode.SelectSingleNode("WaterTrackCoeffLeftShore").InnerText = surveyLine.CurParaSet.Alpha[0].ToString("0.00");
                sysMode.SelectSingleNode("WaterTrackCoeffRightShoreType").InnerText = ShoreType(surveyLine.CurParaSet.Alpha[1]).ToString();
                sysMode.SelectSingleNode("WaterTrackCoeffRightShore").InnerText = surveyLine.CurParaSet.Alpha[1].ToString("0.00");
                sysMode.SelectSingleNode("SidenumForIteration").InnerText = surveyLine.CurParaSet.Sidenum.ToString();

                XmlElement waterTrackParas = (XmlElement)transectParas.SelectSingleNode("WaterTrackParas");
                waterTrackParas.SelectSingleNode("Uvh_Beam0").InnerText = surveyLine.CurParaSet.Dist[0].ToString("0.00");
                // Leftstart 1 means the line started from the left bank; any other value is
                // written as "0".
                waterTrackParas.SelectSingleNode("Uvh_Beam0Direction").InnerText = surveyLine.CurParaSet.Leftstart == 1 ? "1" : "0";
                waterTrackParas.SelectSingleNode("Uvh_Beam2").InnerText = surveyLine.CurParaSet.Dist[1].ToString("0.00");

                XmlElement transducerParas = (XmlElement)transectParas.SelectSingleNode("TransducerParas");
                transducerParas.SelectSingleNode("Dadcp").InnerText = surveyLine.CurParaSet.Dadcp.ToString("0.00");
                transducerParas.SelectSingleNode("TrackEa").InnerText = surveyLine.CurEA.ToString("0.00");

                XmlElement processParas = (XmlElement)transectParas.SelectSingleNode("ProcessParas");
                processParas.SelectSingleNode("WaterSalinity").InnerText = surveyLine.summaryResult.Salinity.ToString("0.00");
                processParas.SelectSingleNode("SoundVelocity").InnerText = surveyLine.CurIflowInfo.OriADPData.VariableLeader.SoundVelocity.ToString();
                // These filters are reduced to on/off: any non-zero setting is written as "1".
                processParas.SelectSingleNode("BottomTrackFilter").InnerText = surveyLine.CurParaSet.Depthfilter == 0 ? "0" : "1";
                processParas.SelectSingleNode("BottomTrackMeanDepth").InnerText = surveyLine.CurParaSet.Btmfltrdep == 0 ? "0" : "1";
                processParas.SelectSingleNode("BottomTrackWeight").InnerText = surveyLine.CurParaSet.Weighdepth == 0 ? "0" : "1";
                processParas.SelectSingleNode("BottomTrackAngle").InnerText = surveyLine.CurParaSet.Angle.ToString("0.00");
                processParas.SelectSingleNode("DepthMode").InnerText = surveyLine.CurParaSet.DepthFlag.ToString();
                processParas.SelectSingleNode("TrackSectArea").InnerText = surveyLine.CurParaSet.Sectarea.ToString();
                processParas.SelectSingleNode("BoatThreeBeam").InnerText = surveyLine.CurParaSet.Boatthree == 0 ? "0" : "1";
                processParas.SelectSingleNode("WaterThreeBeam").InnerText = surveyLine.CurParaSet.Waterthree == 0 ? "0" : "1";
                processParas.SelectSingleNode("BoatCompassError").InnerText = surveyLine.CurParaSet.Boaterror.ToString("0.00");
                processParas.SelectSingleNode("WaterCompassError").InnerText = surveyLine.CurParaSet.Watererror.ToString("0.00");
                processParas.SelectSingleNode("BoatCompassCorrection").InnerText = surveyLine.CurParaSet.Boatup.ToString("0.00");
                processParas.SelectSingleNode("WaterCompassCorrection").InnerText = surveyLine.CurParaSet.Waterup.ToString("0.00");
                processParas.SelectSingleNode("WhetherFish").InnerText = surveyLine.CurParaSet.Fishstr.ToString();

                XmlElement referenceParas = (XmlElement)transectParas.SelectSingleNode("ReferenceParas");
                referenceParas.SelectSingleNode("TrackMaxBLWaterTrack").InnerText = isGGA ? "1" : "0";
                referenceParas.SelectSingleNode("EarthCoordinates").InnerText = isEarthCoordinates ? "1" : "0";

                XmlElement bottomTrackParas = (XmlElement)transectParas.SelectSingleNode("BottomTrackParas");
                bottomTrackParas.SelectSingleNode("WhetherEarthCoordinates").InnerText = isEarthCoordinates ? "1" : "0";
                bottomTrackParas.SelectSingleNode("TrackMaxBLWaterGGA").InnerText = isGGA ? "1" : "0";
                bottomTrackParas.SelectSingleNode("TrackMaxBLWaterVtg").InnerText = "0";
                bottomTrackParas.SelectSingleNode("WaterDepthMax").InnerText = surveyLine.summaryResult.WaterDepthMax.ToString("0.00");
                bottomTrackParas.SelectSingleNode("WaterVelMax").InnerText = surveyLine.summaryResult.VelWaterMax.ToString("0.00");
                bottomTrackParas.SelectSingleNode("BoatVelMax").InnerText = surveyLine.summaryResult.BoatVelMax.ToString("0.00");

                // Only the filled Transect element is imported into m_Site_Discharge; the cloned
                // document is then left unused.
                XmlNode transect = m_Site_Discharge.ImportNode(discharge.SelectSingleNode("Transect"), true);
                m_Site_Discharge.SelectSingleNode("Discharge_Data").AppendChild(transect);
            }

        }

        /// <summary>
        /// The shore type of an edge coefficient as the edge settings store it: 0 for the
        /// triangular edge (0.3535), 1 for the rectangular one (0.91), 2 for a coefficient of the
        /// user's own.
        /// </summary>
        int ShoreType(float data)
        {
            int result;
            // The comparison is exact, so only a value equal to the float literal matches; for
            // example 0.35 falls through to 2.
            if (data == 0.3535f)
            {
                result = 0;
            }
            else
            {
                if (data == 0.91f)
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }
            }
            return result;
        }

        private void WriteDischarge_Summary(FSurveyLine[] surveylines)
        {
            for (int i = 0; i < surveylines.Length; i++)
            {
                FSurveyLine line = surveylines[i];
                // Each line holds one result per reference, and each becomes one summary row under
                // the node for that reference.
                ResultData[] resultDatas = line.CurIflowInfo.CurResultData;
                for (int j = 0; j < resultDatas.Length; j++)
                {
                    ResultData result = resultDatas[j];
                    ResultData summary;
                    // For the line's summary reference, a clone of the summary result replaces the
                    // raw result; other references use a clone of their own result.
                    if (result.Reference == line.summaryResult.result.Reference)
                        summary = (ResultData)line.summaryResult.result.Clone();
                    else
                        summary = (ResultData)result.Clone();
                    XmlElement disChargeSummary = CreateDischargeSummaryIndex(line, summary, i, false);
                    // Reference 0 goes under "Bottom"; any other reference uses the text of its
                    // value as the child name, which must exist in the Discharge template or the
                    // append throws.
                    string referenceName = summary.Reference == 0 ? "Bottom" : summary.Reference.ToString();
                    m_Discharge.SelectSingleNode("Discharge_Summary/" + referenceName).AppendChild(disChargeSummary);
                }
                // Water_track and User_input get one placeholder row per line with unavailable
                // set, so their discharge fields read "0.000" and no result data is needed.
                m_Discharge.SelectSingleNode("Discharge_Summary/Water_track").AppendChild(CreateDischargeSummaryIndex(line, null, i, true));
                m_Discharge.SelectSingleNode("Discharge_Summary/User_input").AppendChild(CreateDischargeSummaryIndex(line, null, i, true));
            }
            // The whole Discharge_Summary, including rows from earlier calls, is copied into
            // m_Site_Discharge as a sibling of the Transect nodes.
            XmlNode parentNode = m_Site_Discharge.ImportNode(m_Discharge.SelectSingleNode("Discharge_Summary"), true);
            m_Site_Discharge.SelectSingleNode("Discharge_Data").AppendChild(parentNode);
        }

        private void WriteCollect_Data()
        {
            // The output then holds a second Discharge_Data element under MMT, taken unchanged
            // from the collect template.
            XmlNode collect = m_MMTFile.ImportNode(m_Collect.SelectSingleNode("MMT/Discharge_Data"), true);
            m_MMTFile.SelectSingleNode("MMT").AppendChild(collect);
        }

        private void WriteQA_QC_Data()
        {
            // Works on a copy of the loaded QA_QC template. The Discharge_Check pattern is saved
            // before RemoveAll clears the node, which also removes its attributes. Later steps
            // copy from that saved pattern.
            XmlNode wqaqc = m_QA_QC.SelectSingleNode("MMT/QA_QC").Clone();
            XmlNode discharge_data = wqaqc.SelectSingleNode("Discharge_Data");
            XmlNode template = discharge_data.SelectSingleNode("Discharge_Check");
            discharge_data.RemoveAll();
            // One QA entry is made per Transect in m_Site_Discharge, which includes transects from
            // AddTransect or earlier Saves.
            for (int index = 0; index < m_Site_Discharge.SelectNodes("Discharge_Data/Transect").Count; index++)
            {
                // The element is created by m_QA_QC, which also owns the clone, so it can be
                // appended there before the whole clone is imported into the output.
                XmlElement newnode = m_QA_QC.CreateElement("Discharge_QACheck" + index.ToString());
                // Only the pattern's inner XML is copied, so entries are named Discharge_QACheck0,
                // Discharge_QACheck1 and so on, and they carry no attributes from the pattern.
                newnode.InnerXml = template.InnerXml;
                newnode.SelectSingleNode("Index").InnerText = index.ToString();
                discharge_data.AppendChild(newnode);
            }
            XmlNode parentNode = m_MMTFile.ImportNode(wqaqc, true);
            m_MMTFile.SelectSingleNode("MMT").AppendChild(parentNode);
        }

        private XmlElement CreateDischargeSummaryIndex(FSurveyLine line, ResultData data, int index, bool unavailable)
        {
            // Rows are named by the line's zero-based position, so rows for the same line share a
            // name across reference nodes.
            XmlElement element = m_Discharge.CreateElement("Discharge_QACheck" + index.ToString());
            // InnerXml is replaced on each pass, so only the last child of the SingleLine document
            // supplies the row's content.
            foreach (XmlNode item in m_SingleLine.ChildNodes)
            {
                element.InnerXml = item.InnerXml;
            }
            element.SelectSingleNode("Sec_From_Left").InnerText = line.CurParaSet.Leftstart == 1 ? "T" : "F";
            // Two-digit formatting: line index 3 gives ID "03" and the label "Transect03".
            element.SelectSingleNode("Total_Disc_QMean").InnerText = "Transect" + index.ToString("00");
            element.SelectSingleNode("ID").InnerText = index.ToString("00");
            element.SelectSingleNode("Num_of_ensemble").InnerText = line.DataCount.ToString();
            // When unavailable is true, data may be null; every field that reads data is guarded
            // by unavailable or a null check. When it is false, data must be non-null.
            element.SelectSingleNode("End_Q_").InnerText = unavailable ? line.DataCount.ToString() : data.BadPing.ToString();
            // Without data the times fall back to zero, written as "0.00".
            element.SelectSingleNode("Start_Time").InnerText = (data == null ? 0.0 : data.StartTime).ToString("0.00");
            element.SelectSingleNode("End_Time").InnerText = (data == null ? 0.0 : data.CurTime).ToString("0.00");
            element.SelectSingleNode("Q_m").InnerText = (unavailable ? "0.000" : data.QTotal.ToString("0.000"));
            element.SelectSingleNode("Q_top").InnerText = (unavailable ? "0.000" : data.QTop.ToString("0.000"));
            element.SelectSingleNode("Q_centre").InnerText = (unavailable ? "0.000" : data.QReal.ToString("0.000"));
            element.SelectSingleNode("Q_bottom").InnerText = (unavailable ? "0.000" : data.QBottom.ToString("0.000"));
            // Start and end edges are mapped to banks by start side: with Leftstart 0, QStart 1.2
            // and QEnd 0.8, Left_Edge is "0.800" and Right_Edge "1.200".
            element.SelectSingleNode("Left_Edge").InnerText = (unavailable ? "0.000" : (line.CurParaSet.Leftstart == 1 ? data.QStart.ToString("0.000") : data.QEnd.ToString("0.000")));
            element.SelectSingleNode("Right_Edge").InnerText = (unavailable ? "0.000" : (line.CurParaSet.Leftstart == 1 ? data.QEnd.ToString("0.000") : data.QStart.ToString("0.000")));
            // Distances follow the same mapping: Dist[0] is the left edge only when the line
            // started from the left.
            element.SelectSingleNode("EdgeL_Distance").InnerText = line.CurParaSet.Leftstart == 1 ? line.CurParaSet.Dist[0].ToString("0.000") : line.CurParaSet.Dist[1].ToString("0.000");
            element.SelectSingleNode("EdgeR_Distance").InnerText = line.CurParaSet.Leftstart == 1 ? line.CurParaSet.Dist[1].ToString("0.000") : line.CurParaSet.Dist[0].ToString("0.000");
            element.SelectSingleNode("Width").InnerText = unavailable ? "0.000" : data.Wide.ToString("0.000");
            element.SelectSingleNode("Area").InnerText = unavailable ? "0.000" : data.SArea.ToString("0.000");
            element.SelectSingleNode("Avg_Q").InnerText = unavailable ? "0.000" : data.QPerS.ToString("0.000");
            element.SelectSingleNode("Float_Angle").InnerText = unavailable ? "0.000" : data.DirMean.ToString("0.000");
            // Depths come from the line's summary, so rows for all references of one line show the
            // same values, even in placeholder rows.
            element.SelectSingleNode("Depth_Max").InnerText = line.summaryResult.WaterDepthMax.ToString("0.000");
            element.SelectSingleNode("Mean_water_Depth").InnerText = line.summaryResult.WaterDepthMean.ToString("0.000");
            element.SelectSingleNode("Vel_Max").InnerText = unavailable ? "0.000" : line.summaryResult.VelWaterMax.ToString("0.000");
            element.SelectSingleNode("NumberOfSeems").InnerText = unavailable ? "0.000" : data.VelMean.ToString("0.000");
            element.SelectSingleNode("Avg_Speed").InnerText = unavailable ? "0.000" : data.VboatMean.ToString("0.000");
            element.SelectSingleNode("Boat_Speed").InnerText = unavailable ? "0.000" : data.Drtrack.ToString("0.000");
            // Alpha1 and Alpha2 follow the start side like the edges, unlike Write_Transect, which
            // always writes Alpha[0] as left.
            element.SelectSingleNode("Alpha1").InnerText = line.CurParaSet.Leftstart == 1 ? line.CurParaSet.Alpha[0].ToString("0.000") : line.CurParaSet.Alpha[1].ToString("0.000");
            element.SelectSingleNode("Alpha2").InnerText = line.CurParaSet.Leftstart == 1 ? line.CurParaSet.Alpha[1].ToString("0.000") : line.CurParaSet.Alpha[0].ToString("0.000");
            element.SelectSingleNode("Depth_Mode").InnerText = line.CurParaSet.DepthFlag.ToString();
            // Temperature, blind range and cell size are taken from the line's first recorded ADP
            // data leaders with one decimal.
            element.SelectSingleNode("Temperature").InnerText = line.CurIflowInfo.OriADPData.VariableLeader.Temperature.ToString("0.0");
            element.SelectSingleNode("Blind_Range").InnerText = line.CurIflowInfo.OriADPData.FixedLeader.BlindRange.ToString("0.0");
            element.SelectSingleNode("Cell_Size").InnerText = line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerThickness.ToString("0.0");
            // Both flags are fixed to "T" for every row.
            element.SelectSingleNode("SmoothUsed_flag").InnerText = "T";
            element.SelectSingleNode("Valid_flag").InnerText = "T";
            element.SelectSingleNode("Station_bad").InnerText = line.CurIflowInfo.OriADPData.Bottom.Num.ToString();
            element.SelectSingleNode("Sum_Straight_length").InnerText = line.CurIflowInfo.OriADPData.FixedLeader.PingCount.ToString();
            return element;
        }
    }
}
