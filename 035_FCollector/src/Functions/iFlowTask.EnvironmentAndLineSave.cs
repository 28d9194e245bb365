/*
 * Records a measurement task's settings. SaveParamV3 fills a new PGMInfo from measureSiteInfo,
 * measureEnvironment and IFlowSys values, then has a PGMInfo_XML bound to filePath add five
 * element groups. UpDateEnvironment and UpDateDevicesInfo need the file to exist already. Each
 * looks up its group by node path, then either replaces that node's children and writes it back,
 * or fills and appends a new group when no named node is found. SaveLineParam writes one survey
 * line's processing parameters as keys in an INI section through LastConfig. Each method reports
 * failure by returning false, and exceptions inside its try block are caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FCollector.DataStruct;
using FCollector.DataStruct.PGMStruct;
using System.Runtime.CompilerServices;


namespace FCollector.Functions
{
    //程序任务信息类，存储当前进行的各种程序设置
    public partial class iFlowTask
    {
        //测量开始前，将对话框收到的值传给pgmInfo，再写入文件中对应节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveParamV3(string filePath)
        {
            // Any exception while gathering values or writing groups lands in the bare catch and
            // becomes false, with no message kept. An example is a WaterLevel holding fewer than
            // two entries.
            try
            {
                PGMInfo _para = new PGMInfo();
                // Only the name part of filePath goes into the FileName value; the full path is
                // handed to PGMInfo_XML further down.
                _para.FileName.value = Functions.A_UTIL.getFileName(filePath);
                DateTime currenttime = System.DateTime.Now;
                string temp, tempdescribe = "";
                string[] CMDlist;
                int i;
                string cmd;

                _para.FileName.attribute[A_XML.FileName.Name] = A_XML.FileName.Value;
                _para.Boat.value = measureSiteInfo.InstallationMethod;
                _para.Staff.value = measureSiteInfo.StaffNum;
                _para.Organization.value = measureSiteInfo.MeasureParty;
                _para.River.value = measureSiteInfo.RiverName;
                _para.Site.value = measureSiteInfo.SiteName;
                // temp holds the formatted current time. It must be stored as the FileName Path
                // attribute before temp is reused for the address string below, or the time would
                // be lost.
                temp= Date.To_Format_String(currenttime);
                // The Date attribute takes the date entered in measureSiteInfo, not the current
                // time computed just above.
                _para.Site.attribute[A_XML._site.Date] = measureSiteInfo.MeasureDate;
                _para.Weather.value = measureEnvironment.Weather;
                _para.Wind.value = measureEnvironment.Wind;
                _para.Unit.value = measureSiteInfo.MeasureUnit;
                // extra.Process and extra.Newcrc are first copied from the task held by IFlowSys
                // into this instance's extra, so the written text matches that task's values.
                extra.Process = IFlowSys.IFowTask.extra.Process;
                _para.Process.value = extra.Process.ToString();
                _para.Software.value = IFlowSys.SoftwareType.ToString();
                _para.Software.attribute[A_XML.Software.Version] = IFlowSys.SoftwareVersion;
                extra.Newcrc = IFlowSys.IFowTask.extra.Newcrc;
                _para.Newcrc.value = extra.Newcrc.ToString();
                _para.FileName.attribute[A_XML.FileName.Path] = temp;

                // The loop splits SendCMD on single spaces and rejoins the pieces with a space
                // after each one. "A B" becomes "A B ", with a trailing space. "A  B" splits into
                // "A", "" and "B" and comes back as "A  B ".
                CMDlist = IFlowSys.SendCMD.Split(' ');
                for (i = 0; i < CMDlist.Length; i++)
                {
                    cmd = CMDlist[i];
                    tempdescribe = tempdescribe + cmd + " ";
                }
                _para.CMDList.value = tempdescribe;

                // WaterLevel must have at least two entries; the first two are joined with
                // _Segmark into one stored value.
                _para.WaterLevel.value = measureEnvironment.WaterLevel[0] + A_XML._Segmark + measureEnvironment.WaterLevel[1];
                _para.River.attribute[A_XML._river.shipway] = measureSiteInfo.WaterSystem;
                _para.Site.attribute[A_XML._site.MeasureNum] = measureSiteInfo.MeasureNum;
                _para.Description.value = measureSiteInfo.Note;
                _para.Site.attribute[A_XML._site.Num] = measureSiteInfo.SiteNumber;
                _para.Boat.attribute[A_XML.Boat.Number] = measureSiteInfo.BoatNum;

                // The address is five parts in fixed order (country, province, city, Conty,
                // affiliation unit) joined by _Segmark. A reader must split it in the same order.
                temp = measureSiteInfo.Country +
                            A_XML._Segmark + measureSiteInfo.Province +
                            A_XML._Segmark + measureSiteInfo.City +
                            A_XML._Segmark + measureSiteInfo.Conty +
                            A_XML._Segmark + measureSiteInfo.AffiliationUnit;
                _para.Address.value = temp;
                _para.Site.attribute[A_XML._site.Loc] = measureSiteInfo.MeasureLocation;

                // FillBaseProjectInfo must run after every field is set and before the sections are added,
                // since the header, environment, survey, extra and command groups are read from
                // _para after this call.
                _para.FillBaseProjectInfo();
                // The writer is bound to the full filePath, and each AddElementInfo call below
                // appends one group in this order.
                PGMInfo_XML _information = new PGMInfo_XML { FilePath = filePath };
                _information.AddElementInfo(_para.header);
                _information.AddElementInfo(_para.envirInfo);
                _information.AddElementInfo(_para.surveyInfo);
                _information.AddElementInfo(_para.extra);
                _information.AddElementInfo(_para.commond);

                // true is returned only after all five groups were added without an exception.
                return true;
            }
            catch
            {
                return false;
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpDateEnvironment(string filePath)
        {
            // A missing file gives false before anything is built, so this method never creates
            // the file.
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                PGMInfo _para = new PGMInfo();
                PGMInfo_XML _information = new PGMInfo_XML();
                _information.FilePath = filePath;

                _para.Weather.value = measureEnvironment.Weather;
                _para.Wind.value = measureEnvironment.Wind;
                // Water level uses the same two-entry _Segmark format as SaveParamV3, so both
                // writers produce matching text.
                _para.WaterLevel.value = measureEnvironment.WaterLevel[0] + A_XML._Segmark + measureEnvironment.WaterLevel[1];

                // The existing environment group is looked up by the node path that envirInfo
                // carries.
                PGMNode _pgmnode = _information.FindPGMNodesInfo(_para.envirInfo.nodePath);
                // A null or empty name is taken to mean the group is absent. In that case the
                // whole group is appended instead of modified.
                if (_pgmnode.name != "" && _pgmnode.name != null)
                {
                    // Clearing first makes the three new children replace the old ones rather than
                    // being appended after them; ModifyNodeInfo then writes the node back.
                    _pgmnode.subPGMNodes.Clear();
                    _pgmnode.subPGMNodes.Add(_para.Weather);
                    _pgmnode.subPGMNodes.Add(_para.Wind);
                    _pgmnode.subPGMNodes.Add(_para.WaterLevel);
                    _information.ModifyNodeInfo(_pgmnode);
                }
                else
                {
                    // FillBaseProjectInfo is needed so envirInfo contains the three values just set before it
                    // is added.
                    _para.FillBaseProjectInfo();
                    _information.AddElementInfo(_para.envirInfo);
                }
                return true;
            }
            catch (Exception e)
            {
                // The message goes only to the console, and control falls through to return false.
                Console.WriteLine(e.Message);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpDateDevicesInfo(string filePath, List<string> devicesInfo)
        {
            // As in UpDateEnvironment, a missing file returns false and nothing is written.
            if (!File.Exists(filePath))
            {
                return false;
            }

            try
            {
                PGMInfo _para = new PGMInfo();//新创建一个信息
                PGMInfo_XML pgm = new PGMInfo_XML();
                pgm.FilePath = filePath;

                //需要保证传过来的字符串队列个数正确
                if (devicesInfo != null && devicesInfo.Count == 18)
                {
                    //填充信息，包括ADCP，GNSS等设备的信息
                    _para.ADCPDev.value = devicesInfo[0];
                    // Index layout of the 18 strings: 0–5 ADCP (value, type, brand, frequency,
                    // serial, firing number), 6–9 GNSS, 10–13 MRU and 14–17 sounder. Each group is
                    // a value followed by its attributes.
                    _para.ADCPDev.attribute[A_XML.ADCPDev.EquipType] = devicesInfo[1];
                    _para.ADCPDev.attribute[A_XML.ADCPDev.Brand] = devicesInfo[2];
                    _para.ADCPDev.attribute[A_XML.ADCPDev.Frequency] = devicesInfo[3];
                    _para.ADCPDev.attribute[A_XML.ADCPDev.SerialNumer] = devicesInfo[4];
                    _para.ADCPDev.attribute[A_XML.ADCPDev.FiringNumber] = devicesInfo[5];

                    _para.GNSSDev.value = devicesInfo[6];
                    _para.GNSSDev.attribute[A_XML.GNSSDev.BrandVersion] = devicesInfo[7];
                    _para.GNSSDev.attribute[A_XML.GNSSDev.Brand] = devicesInfo[8];
                    _para.GNSSDev.attribute[A_XML.GNSSDev.SerialNumber] = devicesInfo[9];

                    _para.MRUDev.value = devicesInfo[10];
                    _para.MRUDev.attribute[A_XML.MRUDev.BrandVersion] = devicesInfo[11];
                    _para.MRUDev.attribute[A_XML.MRUDev.BrandVersion1] = devicesInfo[12];
                    _para.MRUDev.attribute[A_XML.MRUDev.SerialNumber] = devicesInfo[13];

                    _para.SounderDev.value = devicesInfo[14];
                    _para.SounderDev.attribute[A_XML.SounderDev.BrandVersion] = devicesInfo[15];
                    _para.SounderDev.attribute[A_XML.SounderDev.BrandVersion1] = devicesInfo[16];
                    _para.SounderDev.attribute[A_XML.SounderDev.SerialNumber] = devicesInfo[17];

                    //查找指定项
                    PGMNode _pgmnode = pgm.FindPGMNodesInfo(_para.device.nodePath);
                    if (_pgmnode.name != "" && _pgmnode.name != null)//依旧有该信息的话
                    {
                        // Clearing before adding the four device nodes replaces the stored device
                        // entries instead of adding a second set.
                        _pgmnode.subPGMNodes.Clear();
                        _pgmnode.subPGMNodes.Add(_para.ADCPDev);
                        _pgmnode.subPGMNodes.Add(_para.GNSSDev);
                        _pgmnode.subPGMNodes.Add(_para.MRUDev);
                        _pgmnode.subPGMNodes.Add(_para.SounderDev);
                        pgm.ModifyNodeInfo(_pgmnode);

                    }
                    else
                    {
                        // FillDeviceInfo, not FillBaseProjectInfo, builds the device group before it is
                        // appended.
                        _para.FillDeviceInfo();
                        pgm.AddElementInfo(_para.device);
                    }

                    // true is reached only inside the count check. A null list or any count other
                    // than 18 writes nothing and falls through to false.
                    return true;
                }


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }



            // Both the failed count check and a caught exception end here.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveLineParam(string filePath, ParaSet para, string linename, GPSPositionOffset offset, float angle)
        {
            try
            {
                // LastConfig wraps the INI file at filePath, and every value below goes into one
                // section of it.
                LastConfig cfg = new LastConfig(filePath);
                // The section name is "LOAD_" plus the line name; for example, line "L1" is stored
                // under section "LOAD_L1".
                string section = "LOAD_" + linename;
                cfg.INIWriteValue(section, "CFG_FILE", linename);//用于换船加载,其他情况查找该CFG值变为Load_

                // Every value is stored as its ToString text, so numbers are formatted with the
                // current culture. Reading them back needs a matching parse.
                cfg.INIWriteValue(section, "B_Reference", para.Reference.ToString());
                cfg.INIWriteValue(section, "B_GPSoffset", para.GPSoffset.ToString());
                cfg.INIWriteValue(section, "B_Topmethod", para.Topmethod.ToString());
                cfg.INIWriteValue(section, "B_Btmmethod", para.Btmmethod.ToString());
                cfg.INIWriteValue(section, "B_CoeffTop", para.CoeffTop.ToString());
                cfg.INIWriteValue(section, "B_CoeffBtm", para.CoeffBtm.ToString());

                cfg.INIWriteValue(section, "B_Sectarea", para.Sectarea.ToString());
                cfg.INIWriteValue(section, "B_Angle", para.Angle.ToString());
                cfg.INIWriteValue(section, "B_Deltopcell", para.Deltopcell.ToString());
                cfg.INIWriteValue(section, "B_Delbtmcell", para.Delbtmcell.ToString());
                cfg.INIWriteValue(section, "B_Badline", para.Badline.ToString());
                cfg.INIWriteValue(section, "B_Weighdepth", para.Weighdepth.ToString());
                cfg.INIWriteValue(section, "B_Depthfilter", para.Depthfilter.ToString());
                // These two depth keys come from the IFlowSys task's meaScreenConfig rather than
                // from para, so they record the screen settings in force at save time.
                cfg.INIWriteValue(section, "B_WaterDepthCompensate", IFlowSys.IFowTask.meaScreenConfig.Compensation.ToString());
                cfg.INIWriteValue(section, "B_WaterDepthSmooth", IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth.ToString());
                cfg.INIWriteValue(section, "B_Btmfltrdep", para.Btmfltrdep.ToString());

                cfg.INIWriteValue(section, "B_Boatthree", para.Boatthree.ToString());
                cfg.INIWriteValue(section, "B_Waterthree", para.Waterthree.ToString());

                // B_EstimateValue is also read from the IFlowSys task instead of para.
                cfg.INIWriteValue(section, "B_EstimateValue", IFlowSys.IFowTask.EstimateValue.ToString());
                cfg.INIWriteValue(section, "B_Boaterror", para.Boaterror.ToString());
                cfg.INIWriteValue(section, "B_Watererror", para.Watererror.ToString());

                cfg.INIWriteValue(section, "B_Boatup", para.Boatup.ToString());
                cfg.INIWriteValue(section, "B_Waterup", para.Waterup.ToString());

                cfg.INIWriteValue(section, "B_Fishstr", para.Fishstr.ToString());
                cfg.INIWriteValue(section, "B_Sidenum", para.Sidenum.ToString());
                cfg.INIWriteValue(section, "B_Leftstart", para.Leftstart.ToString());
                cfg.INIWriteValue(section, "B_Gpsmethod", para.Gpsmethod.ToString());
                cfg.INIWriteValue(section, "B_ADCPThree", para.Dadcp.ToString());
                // Dist and Alpha are each read at indexes 0 and 1, so both arrays need at least
                // two entries or the write stops with an exception.
                cfg.INIWriteValue(section, "B_CalDist0", para.Dist[0].ToString());

                cfg.INIWriteValue(section, "B_CalDist1", para.Dist[1].ToString());
                cfg.INIWriteValue(section, "B_CalAngle0", para.Alpha[0].ToString());
                cfg.INIWriteValue(section, "B_CalAngle1", para.Alpha[1].ToString());
                cfg.INIWriteValue(section, "B_GPSoffset", para.GPSoffset.ToString());
                cfg.INIWriteValue(section, "B_ExternalFlag", para.ExternalFlag.ToString());
                cfg.INIWriteValue(section, "B_KPFlag", para.KPFlag.ToString());
                // The GPS x and y offsets and the angle come from the method's own arguments, not
                // from para.
                cfg.INIWriteValue(section, "GPS_x_offset", offset.x_offset.ToString());
                cfg.INIWriteValue(section, "GPS_y_offset", offset.y_offset.ToString());
                cfg.INIWriteValue(section, "GPS_angle", angle.ToString());
                cfg.INIWriteValue(section, "B_DepthFlag", para.DepthFlag.ToString());

            }
            catch
            {
                // Any exception from LastConfig or from reading para ends the method with false.
                return false;
            }
            // true is returned only when every key above was written without an exception.
            return true;
        }




    }

}
