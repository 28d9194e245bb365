/*
 * Loads a measurement project's header data from an XML project file into this task's fields and
 * shared IFlowSys state, pushes edited values back into that XML through FileOperation, and reads
 * one cross-section's parameters from an INI file. LoadParam1 and SaveParam1 mirror each other:
 * both build a fresh PGMInfo to get each node's nodePath, then either copy queried values into
 * measureSiteInfo, measureEnvironment, extra and IFlowSys, or copy those fields back into nodes.
 * Water level and address travel as comma-joined strings, so the save-side format must keep
 * matching the load-side parsing. ReadLineParaSet reads section "D"+lineName and also updates
 * Offset, EAAngle and EstimateValue on the task. All three methods report failure by returning
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using FCollector.Functions;
using FCollector.DataStruct;
using HCollector.FunctionClass;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        /// <summary>
        /// 读取信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool LoadParam1(string filePath)
        {
            // A missing file returns false before anything is assigned, so every field keeps its
            // previous value.
            if (!File.Exists(filePath))
            {
                return false;
            }
            // The new PGMInfo mainly supplies nodePath values for the queries; each query result
            // then replaces the matching member.
            DataStruct.PGMStruct.PGMInfo pgmInfo = new DataStruct.PGMStruct.PGMInfo();
            DataStruct.PGMStruct.PGMInfo_XML pgmInfo_XML = new DataStruct.PGMStruct.PGMInfo_XML();
            try
            {
                // A load failure returns false while no task field has been touched yet.
                FileOperation.Load<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, filePath);
            }
            catch
            {
                return false;
            }
            try
            {
                try
                {
                    // Any exception in these six reads returns false, but fields assigned before
                    // the failing line, such as PgmVersion, keep their new values.
                    pgmInfo.FileName = FileOperation.Query(pgmInfo_XML, pgmInfo.FileName.nodePath);
                    PgmVersion = pgmInfo.FileName.attribute["Version"];
                    pgmInfo.Software = FileOperation.Query(pgmInfo_XML, pgmInfo.Software.nodePath);
                    IFlowSys.ProjectSoftwareVersion = pgmInfo.Software.attribute["Ver"];
                    pgmInfo.Unit = FileOperation.Query(pgmInfo_XML, pgmInfo.Unit.nodePath);
                    measureSiteInfo.MeasureUnit = pgmInfo.Unit.value;
                }
                catch
                {
                    return false;
                }
                //测流环境
                if (PgmVersion != "" && PgmVersion.ToFloat() >= 2.2)
                {
                    // Weather, wind and water level are read only when the version string is
                    // non-empty and converts to at least 2.2, so "2.1" skips them and "2.3" reads
                    // them.
                    this.measureEnvironment.Weather =
                        FileOperation.Query(pgmInfo_XML, pgmInfo.Weather.nodePath).value;
                    this.measureEnvironment.Wind =
                        FileOperation.Query(pgmInfo_XML, pgmInfo.Wind.nodePath).value;
                    DataStruct.PGMStruct.SubPGMNode waterlevel = FileOperation.Query(pgmInfo_XML, pgmInfo.WaterLevel.nodePath);
                    // A node with a null or empty name counts as absent, and WaterLevel is then
                    // left unchanged; the value also needs a comma and more than two characters.
                    if (waterlevel.name != null && (!waterlevel.name.Equals("")))
                    {
                        string tmpStr = waterlevel.value;
                        if (tmpStr.Contains(",") && tmpStr.Length > 2)
                        {
                            // Captures the first two signed decimals separated by a comma with
                            // optional spaces; Match searches anywhere, so "12.5, -3" or "x
                            // 12.5,-3 y" both give 12.5 and -3.
                            string regexStr = @"(-?\d+(?:\.\d+)?)\s*,\s*(-?\d+(?:\.\d+)?)";
                            Match match1 = Regex.Match(tmpStr, regexStr);
                            if (match1.Success)
                            {
                                this.measureEnvironment.WaterLevel[0] = match1.Groups[1].Value.ToFloat();
                                this.measureEnvironment.WaterLevel[1] = match1.Groups[2].Value.ToFloat();
                            }
                            else
                            {
                                // When a comma is present but no numeric pair matches, both levels
                                // are reset to 0; with no comma they keep their previous values.
                                this.measureEnvironment.WaterLevel[0] = 0.0f;
                                this.measureEnvironment.WaterLevel[1] = 0.0f;
                            }
                        }
                    }
                }
                //站点信息
                pgmInfo.Site = FileOperation.Query(pgmInfo_XML, pgmInfo.Site.nodePath);
                // The Site element's text is the site name and its Num, Date, StartNum and Sflow
                // attributes fill the number, date, starting number and location.
                measureSiteInfo.SiteName = pgmInfo.Site.value;
                measureSiteInfo.SiteNumber = pgmInfo.Site.attribute["Num"];
                measureSiteInfo.MeasureDate = pgmInfo.Site.attribute["Date"];
                measureSiteInfo.MeasureNum = pgmInfo.Site.attribute["StartNum"];
                measureSiteInfo.MeasureLocation = pgmInfo.Site.attribute["Sflow"];
                pgmInfo.River = FileOperation.Query(pgmInfo_XML, pgmInfo.River.nodePath);
                measureSiteInfo.RiverName = pgmInfo.River.value;
                measureSiteInfo.WaterSystem = pgmInfo.River.attribute["WaterSystem"];
                pgmInfo.Boat = FileOperation.Query(pgmInfo_XML, pgmInfo.Boat.nodePath);
                measureSiteInfo.InstallationMethod = pgmInfo.Boat.value;
                measureSiteInfo.BoatNum = pgmInfo.Boat.attribute["FlowNum"];
                pgmInfo.Staff = FileOperation.Query(pgmInfo_XML, pgmInfo.Staff.nodePath);
                measureSiteInfo.StaffNum = pgmInfo.Staff.value;
                pgmInfo.Organization = FileOperation.Query(pgmInfo_XML, pgmInfo.Organization.nodePath);
                measureSiteInfo.MeasureParty = pgmInfo.Organization.value;
                pgmInfo.Address = FileOperation.Query(pgmInfo_XML, pgmInfo.Address.nodePath);
                string[] info = null;
                string addressStr = pgmInfo.Address.value;
                // The address is Country, Province, City, Conty, AffiliationUnit joined by commas;
                // with a comma but fewer than five parts the index throws, the outer catch returns
                // false, and the earlier site fields stay set.
                if (addressStr.Contains(","))
                {
                    info = addressStr.Split(',');
                    measureSiteInfo.Country = info[0];
                    measureSiteInfo.Province = info[1];
                    measureSiteInfo.City = info[2];
                    measureSiteInfo.Conty = info[3];
                    measureSiteInfo.AffiliationUnit = info[4];
                }
                else
                {
                    // Without a comma the four location fields are cleared while AffiliationUnit
                    // keeps whatever value it had.
                    measureSiteInfo.Country = "";
                    measureSiteInfo.Province = "";
                    measureSiteInfo.City = "";
                    measureSiteInfo.Conty = "";
                }
                pgmInfo.Description = FileOperation.Query(pgmInfo_XML, pgmInfo.Description.nodePath);
                measureSiteInfo.Note = pgmInfo.Description.value;
                //尾标
                pgmInfo.Process = FileOperation.Query(pgmInfo_XML, pgmInfo.Process.nodePath);
                // An empty or missing Process value becomes null rather than 0, and the same value
                // is copied to IFlowSys.IFowTask.extra so both copies agree; Newcrc below follows
                // the same rule.
                this.extra.Process = string.IsNullOrEmpty(pgmInfo.Process.value) ? null : new int?(pgmInfo.Process.value.ToInt());
                IFlowSys.IFowTask.extra.Process = this.extra.Process;
                pgmInfo.Newcrc = FileOperation.Query(pgmInfo_XML, pgmInfo.Newcrc.nodePath);
                this.extra.Newcrc = string.IsNullOrEmpty(pgmInfo.Newcrc.value) ? null : new int?(pgmInfo.Newcrc.value.ToInt());
                IFlowSys.IFowTask.extra.Newcrc = this.extra.Newcrc;
                //发送的命令
                pgmInfo.CMDList = FileOperation.Query(pgmInfo_XML, pgmInfo.CMDList.nodePath);
                IFlowSys.SendCMD = pgmInfo.CMDList.value.Split(',');
                // Splitting a list that ends with a comma leaves one trailing empty entry, which
                // is removed: "A,B," gives A and B, and an empty value gives an empty array. Only
                // the last entry is checked, so empty entries in the middle stay.
                List<string> cmds = new List<string>();
                cmds.AddRange(pgmInfo.CMDList.value.Split(','));
                if (cmds[cmds.Count - 1] == null || cmds[cmds.Count - 1].Equals(""))
                {
                    cmds.RemoveAt(cmds.Count - 1);
                }
                IFlowSys.SendCMD = cmds.ToArray();
                //ADCP设备
                pgmInfo.ADCPDev = FileOperation.Query(pgmInfo_XML, pgmInfo.ADCPDev.nodePath);
                // DSP version and serial number are taken only when the ADCP node exists;
                // otherwise the IFlowSys values stay as they were.
                if (pgmInfo.ADCPDev.name != null && !pgmInfo.ADCPDev.name.Equals(""))
                {
                    IFlowSys.DSPSoftVersion = pgmInfo.ADCPDev.attribute["DSPSoftVerN"];
                    IFlowSys.SerialNum = pgmInfo.ADCPDev.attribute["DSPSerialNum"];
                }
            }
            catch
            {
                // Errors after the first block also return false, leaving a partial load in the
                // fields already assigned.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存参数数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveParam1(string filePath)
        {
            // The file must already exist because saving edits the loaded XML rather than creating
            // a new document.
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                // Edited values are written into a new PGMInfo. FillBaseProjectInfo then rebuilds the
                // header, survey and environment nodes from them.
                DataStruct.PGMStruct.PGMInfo pgmInfo = new DataStruct.PGMStruct.PGMInfo();
                DataStruct.PGMStruct.PGMInfo_XML pgmInfo_XML = new DataStruct.PGMStruct.PGMInfo_XML();

                FileOperation.Load<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, filePath);
                //更新相应参数
                //Header参数
                pgmInfo.Unit.value = this.measureSiteInfo.MeasureUnit;
                // Each header node's value is copied from the task; the format of every field must
                // stay readable by LoadParam1.
                pgmInfo.Organization.value = this.measureSiteInfo.MeasureParty;
                pgmInfo.Staff.value = this.measureSiteInfo.StaffNum;
                pgmInfo.Weather.value = this.measureEnvironment.Weather;
                pgmInfo.Wind.value = this.measureEnvironment.Wind;
                // Written as "level0,level1" so LoadParam1's two-number regex can read it back,
                // e.g. 12.5 and -3 become "12.5,-3".
                pgmInfo.WaterLevel.value = this.measureEnvironment.WaterLevel[0].ToString() + "," + this.measureEnvironment.WaterLevel[1].ToString();
                // Always writes five comma-joined parts, matching the five-way split on load; a
                // comma inside any part would shift the later parts when the file is read again.
                pgmInfo.Address.value = this.measureSiteInfo.Country + "," + this.measureSiteInfo.Province + "," + this.measureSiteInfo.City + "," + this.measureSiteInfo.Conty + "," + this.measureSiteInfo.AffiliationUnit;
                pgmInfo.Description.value = this.measureSiteInfo.Note;
                //测站信息
                pgmInfo.Site.value = this.measureSiteInfo.SiteName;
                pgmInfo.Site.attribute["Num"] = this.measureSiteInfo.SiteNumber;
                pgmInfo.Site.attribute["Date"] = this.measureSiteInfo.MeasureDate;
                pgmInfo.Site.attribute["StartNum"] = this.measureSiteInfo.MeasureNum;
                pgmInfo.Site.attribute["Sflow"] = this.measureSiteInfo.MeasureLocation;
                pgmInfo.River.value = this.measureSiteInfo.RiverName;
                pgmInfo.River.attribute["WaterSystem"] = this.measureSiteInfo.WaterSystem;
                pgmInfo.Boat.value = this.measureSiteInfo.InstallationMethod;
                pgmInfo.Boat.attribute["FlowNum"] = this.measureSiteInfo.BoatNum;
                // A null nullable int converts to an empty string, which LoadParam1 turns back
                // into null, so "no value" survives a round trip.
                pgmInfo.Process.value = this.extra.Process.ToString();
                pgmInfo.Newcrc.value = this.extra.Newcrc.ToString();

                pgmInfo.FillBaseProjectInfo();

                //header
                DataStruct.PGMStruct.PGMNode headerNode = FileOperation.Query(pgmInfo_XML, pgmInfo.header.nodePath);
                // An empty or null name means the header node is not yet in the XML, so it is
                // added; otherwise it is replaced in place.
                if (headerNode.name == null || headerNode.name.Equals(""))
                {
                    FileOperation.Save<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, pgmInfo.header);
                }
                else
                {
                    // The replacement keeps the path of the node found in the file, so ReplaceInfo
                    // targets that existing node rather than the template path carried by
                    // pgmInfo.header.
                    string originalPath = headerNode.nodePath;
                    headerNode = pgmInfo.header;
                    headerNode.nodePath = originalPath;
                    FileOperation.ReplaceInfo<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, headerNode);
                }
                //测区信息
                DataStruct.PGMStruct.PGMNode surneyInfoNode = FileOperation.Query(pgmInfo_XML, pgmInfo.surveyInfo.nodePath);
                // The survey-area node follows the same add-or-replace rule as the header.
                if (surneyInfoNode.name == null || surneyInfoNode.name.Equals(""))
                {
                    FileOperation.Save<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, pgmInfo.surveyInfo);
                }
                else
                {
                    string originalPath = surneyInfoNode.nodePath;
                    surneyInfoNode = pgmInfo.surveyInfo;
                    surneyInfoNode.nodePath = originalPath;
                    FileOperation.ReplaceInfo<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, surneyInfoNode);
                }
                //环境信息
                DataStruct.PGMStruct.PGMNode envirInfoNode = FileOperation.Query(pgmInfo_XML, pgmInfo.envirInfo.nodePath);
                // The environment node, holding weather, wind and water level, uses the same
                // add-or-replace rule.
                if (envirInfoNode.name == null || envirInfoNode.name.Equals(""))
                {
                    FileOperation.Save<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, pgmInfo.envirInfo);
                }
                else
                {
                    string originalPath = envirInfoNode.nodePath;
                    envirInfoNode = pgmInfo.envirInfo;
                    envirInfoNode.nodePath = originalPath;
                    FileOperation.ReplaceInfo<DataStruct.PGMStruct.PGMInfo_XML>(pgmInfo_XML, envirInfoNode);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure while building or writing the nodes is logged under this method's
                // name and reported as false.
                LogFunction.WriteRunningErrInfo("iFlowTask.SaveParam1", ex);
                return false;
            }
        }

        /// <summary>
        /// 读取断面参数集
        /// </summary>
        /// <param name="lineName">断面名</param>
        /// <param name="filePath">断面集文件路径</param>
        /// <param name="para">参数集</param>
        /// <param name="offset">偏心计算量</param>
        /// <param name="angle">罗盘偏离量</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ReadLineParaSet(string lineName, string filePath, out DataStruct.ParaSet para, out GPSPositionOffset offset, out float angle)
        {
            // Keys are read from a section named "D" plus the line name, so line "3" reads section
            // "D3".
            INIClass ini = new INIClass(filePath);
            string sectionName = "D" + lineName;
            try
            {
                // Values collect in a temporary set that is cloned into the out parameter only
                // after every read has succeeded.
                DataStruct.ParaSet tempPara = new ParaSet();
                tempPara.Reference = ini.IniReadValue(sectionName, "Reference").ToInt(0);
                // GPSoffset is assigned here from "Offset" and again later from "GPSoffset", so
                // the final value comes from the "GPSoffset" key.
                tempPara.GPSoffset = ini.IniReadValue(sectionName, "Offset").ToFloat();
                tempPara.Topmethod = ini.IniReadValue(sectionName, "Topmethod").ToInt(0);
                tempPara.Btmmethod = ini.IniReadValue(sectionName, "Btmmethod").ToInt(0);
                tempPara.CoeffTop = ini.IniReadValue(sectionName, "CoeffTop").ToDouble(0);
                tempPara.CoeffBtm = ini.IniReadValue(sectionName, "CoeffBottom").ToDouble(0);
                tempPara.Sectarea = ini.IniReadValue(sectionName, "Sectarea").ToInt(0);
                tempPara.Angle = ini.IniReadValue(sectionName, "Angle").ToFloat();
                tempPara.Deltopcell = ini.IniReadValue(sectionName, "Topcell").ToInt(0);
                tempPara.Delbtmcell = ini.IniReadValue(sectionName, "Delbtmcell").ToInt(0);
                tempPara.Badline = ini.IniReadValue(sectionName, "Badline").ToInt(0);
                tempPara.Weighdepth = ini.IniReadValue(sectionName, "Weighdepth").ToInt(0);
                tempPara.Depthfilter = ini.IniReadValue(sectionName, "Depthfilter").ToInt(0);
                tempPara.Btmfltrdep = ini.IniReadValue(sectionName, "Btmfltrdep").ToInt(0);
                tempPara.Boatthree = ini.IniReadValue(sectionName, "Boatthree").ToInt(0);
                tempPara.Waterthree = ini.IniReadValue(sectionName, "Waterthree").ToInt(0);
                // The estimate setting is stored on the task itself, not in the returned parameter
                // set.
                this.EstimateValue = ini.IniReadValue(sectionName, "Estimate").ToInt(0);
                tempPara.Boaterror = ini.IniReadValue(sectionName, "Boaterror").ToFloat();
                tempPara.Watererror = ini.IniReadValue(sectionName, "Watererror").ToFloat();
                tempPara.Boatup = ini.IniReadValue(sectionName, "Boatup").ToFloat();
                tempPara.Waterup = ini.IniReadValue(sectionName, "Waterup").ToFloat();
                tempPara.Fishstr = ini.IniReadValue(sectionName, "Fishstr").ToFloat();
                tempPara.Sidenum = ini.IniReadValue(sectionName, "Sidenum").ToInt(0);
                tempPara.Leftstart = ini.IniReadValue(sectionName, "Leftstart").ToInt(0);
                tempPara.Gpsmethod = ini.IniReadValue(sectionName, "Gpsmethod").ToInt(0);
                tempPara.Dadcp = ini.IniReadValue(sectionName, "Dadcp").ToFloat();
                tempPara.Dist = new float[2];
                tempPara.Dist[0] = ini.IniReadValue(sectionName, "Dist1").ToFloat();
                tempPara.Dist[1] = ini.IniReadValue(sectionName, "Dist2").ToFloat();
                tempPara.Alpha = new float[2];
                tempPara.Alpha[0] = ini.IniReadValue(sectionName, "Alpha1").ToFloat();
                tempPara.Alpha[1] = ini.IniReadValue(sectionName, "Alpha2").ToFloat();
                tempPara.GPSoffset = ini.IniReadValue(sectionName, "GPSoffset").ToFloat();
                tempPara.ExternalFlag = ini.IniReadValue(sectionName, "ExternalFlag").ToInt(0);
                tempPara.KPFlag = ini.IniReadValue(sectionName, "KPFlag").ToInt(0);
                // The external offset and compass angle go into task fields first and are then
                // handed back through the out parameters.
                this.Offset.x_offset = ini.IniReadValue(sectionName, "ExOffsetX").ToFloat();
                this.Offset.y_offset = ini.IniReadValue(sectionName, "ExOffsetY").ToFloat();
                this.EAAngle = ini.IniReadValue(sectionName, "ExAngle").ToFloat();
                tempPara.DepthFlag = ini.IniReadValue(sectionName, "DepFlag").ToInt(0);
                // On success para receives Clone() of the temporary set, and offset and angle
                // return the values just read.
                para = (DataStruct.ParaSet)tempPara.Clone();
                offset = this.Offset;
                angle = this.EAAngle;
                return true;
            }
            catch
            {
                // On any exception para becomes new ParaSet(true), and offset and angle return the
                // task's current values, which may already have been partly updated by reads
                // before the failure.
                para = new ParaSet(true);
                offset = this.Offset;
                angle = this.EAAngle;
                return false;
            }
        }

    }
}
