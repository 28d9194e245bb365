/*
 * Saves flow-measurement settings for one named cross-section into a PGM XML file, saves vertical
 * (single-point) velocity settings into that section, and saves or reloads the list of device
 * commands through an INI file. Each XML save first builds a complete in-memory description in a
 * new PGMInfo. It then finds a section in the file's lines element whose sub-node value equals the
 * section name, and either rewrites that section or removes the lines element and re-adds it with
 * a new section appended. Besides the arguments, the methods read and write shared static state on
 * IFlowSys: IFowTask settings, Closedloop data, LineResultData and the SendCMD list. The three
 * save methods catch every exception and return false, while the loader lets exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FCollector.DataStruct;
using FCollector.DataStruct.PGMStruct;
using HCollector.FunctionClass;
using System.IO;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        /// <summary>
        /// 保存流量断面参数
        /// </summary>
        /// <param name="filePath">参数文件路径</param>
        /// <param name="para">流量断面参数</param>
        /// <param name="linename">断面名</param>
        /// <param name="offset">GPS天线安装偏差</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SaveLineParam1(string filePath, ParaSet para, string linename, GPSPositionOffset offset, float angle, int lineId = 0)
        {
            try
            {
                // Every value is stored as a string attribute on a sub-node of the section. Most
                // come from para, some from offset and angle, and the rest from IFlowSys.IFowTask
                // as it stands at the moment of the call, so changing those shared settings first
                // changes what is saved.
                PGMInfo pgm_info = new PGMInfo();
                pgm_info.ShoreParams.value = para.Leftstart.ToString();
                pgm_info.ShoreParams.attribute["SideNum"] = para.Sidenum.ToString();
                pgm_info.ShoreParams.attribute["LeftAlpha"] = para.Alpha[0].ToString();
                pgm_info.ShoreParams.attribute["RightAlpha"] = para.Alpha[1].ToString();
                pgm_info.ShoreParams.attribute["LeftDist"] = para.Dist[0].ToString();
                pgm_info.ShoreParams.attribute["RightDist"] = para.Dist[1].ToString();

                pgm_info.FlowParams.value = "-1";
                pgm_info.FlowParams.attribute["TopMethod"] = para.Topmethod.ToString();
                pgm_info.FlowParams.attribute["BtmMethod"] = para.Btmmethod.ToString();
                pgm_info.FlowParams.attribute["TopCoeff"] = para.CoeffTop.ToString();
                pgm_info.FlowParams.attribute["BtmCoeff"] = para.CoeffBtm.ToString();

                pgm_info.FlowSetting.value = "-1";
                pgm_info.FlowSetting.attribute["SectArea"] = para.Sectarea.ToString();
                pgm_info.FlowSetting.attribute["Angle"] = para.Angle.ToString();
                pgm_info.FlowSetting.attribute["DelTopCell"] = para.Deltopcell.ToString();
                pgm_info.FlowSetting.attribute["DelBtmCell"] = para.Delbtmcell.ToString();

                pgm_info.FilterSetting.value = "-1";
                pgm_info.FilterSetting.attribute["WeighDepth"] = para.Weighdepth.ToString();
                pgm_info.FilterSetting.attribute["DepthFilter"] = para.Depthfilter.ToString();
                // Comp and Depthsmooth are taken from the shared measurement screen configuration,
                // not from para.
                pgm_info.FilterSetting.attribute["Comp"] = IFlowSys.IFowTask.meaScreenConfig.Compensation.ToString();
                pgm_info.FilterSetting.attribute["Depthsmooth"] = IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth.ToString();
                pgm_info.FilterSetting.attribute["Btmfltrdep"] = para.Btmfltrdep.ToString();
                pgm_info.FilterSetting.attribute["BoatThree"] = para.Boatthree.ToString();
                pgm_info.FilterSetting.attribute["WaterThree"] = para.Waterthree.ToString();
                pgm_info.FilterSetting.attribute["EstimateValue"] = IFlowSys.IFowTask.EstimateValue.ToString();  //20211012 加入估值修约选项
                pgm_info.FilterSetting.attribute["percent"] = IFlowSys.IFowTask.Closedloop.percent.ToString();  //20220516 允许闭合条件

                pgm_info.ThresholdSetting.value = "-1";
                pgm_info.ThresholdSetting.attribute["BoatError"] = para.Boaterror.ToString();
                pgm_info.ThresholdSetting.attribute["WaterError"] = para.Watererror.ToString();
                pgm_info.ThresholdSetting.attribute["BoatUp"] = para.Boatup.ToString();
                pgm_info.ThresholdSetting.attribute["WaterUp"] = para.Waterup.ToString();
                pgm_info.ThresholdSetting.attribute["Fishstr"] = para.Fishstr.ToString();

                pgm_info.EnvirParams.value = "-1";
                pgm_info.EnvirParams.attribute["ExternalFlag"] = para.ExternalFlag.ToString();
                pgm_info.EnvirParams.attribute["KPFlag"] = para.KPFlag.ToString();
                pgm_info.EnvirParams.attribute["x_offset"] = offset.x_offset.ToString();
                pgm_info.EnvirParams.attribute["y_offset"] = offset.y_offset.ToString();
                pgm_info.EnvirParams.attribute["angle"] = angle.ToString();
                pgm_info.EnvirParams.attribute["OffsetZ"] = IFlowSys.IFowTask.OffsetZ.ToString();

                float[] Z = null;
                // The Z values are looked up only for a positive lineId, so the default of 0 saves
                // no Z data.
                if (lineId > 0)
                {
                    // TryGetValue leaves Z null when the dictionary has no entry for lineId, and
                    // the Z node value then stays unset.
                    IFlowSys.IFowTask.Closedloop.Z.TryGetValue(lineId, out Z);
                }
                if (Z != null)
                {
                    // Joins the values with commas, so {1.5, 2} becomes "1.5,2". Aggregate has no
                    // seed and needs at least one element: an empty array throws, and the outer
                    // catch returns false.
                    pgm_info.Z.value = Z.Select(o => o.ToString()).Aggregate((x, y) => x + "," + y);
                }

                pgm_info.LineName.value = linename;
                pgm_info.Line.attribute["Reference"] = para.Reference.ToString();
                pgm_info.Line.attribute["GPSoffset"] = para.GPSoffset.ToString();
                pgm_info.Line.attribute["CoordX"] = para.GPSoffset.ToString();
                pgm_info.Line.attribute["Gpsmethod"] = para.Gpsmethod.ToString();
                pgm_info.Line.attribute["Dadcp"] = para.Dadcp.ToString();
                pgm_info.Line.attribute["Badline"] = para.Badline.ToString();

                //新增参数设置，断面格式布尔标识符
                pgm_info.Line.attribute["DepthFlag"] = para.DepthFlag.ToString();

                try
                {
                    // LineResultData is shared state holding a comma-separated result line. When
                    // it is null or has no comma, ResultParams keeps only its defaults.
                    if (IFlowSys.LineResultData != null)
                    {
                        if (IFlowSys.LineResultData.Contains(","))
                        {
                            //2022-02-05:修改断面名称为命令行添加项，如果计算结果参数文件有数据，则同步修改该数据
                            pgm_info.ResultParams.value = "-1";
                            // The first three fields are read by position: "S1,120.5,0.8" gives
                            // LineName "S1", Q "120.5" and V "0.8". With fewer than three fields,
                            // the indexer throws after the earlier attributes are set, and the
                            // empty catch lets the save carry on.
                            string[] ResultDataNamePara = IFlowSys.LineResultData.Split(',');
                            pgm_info.ResultParams.attribute["LineName"] = ResultDataNamePara[0];
                            pgm_info.ResultParams.attribute["Q"] = ResultDataNamePara[1];
                            pgm_info.ResultParams.attribute["V"] = ResultDataNamePara[2];
                        }
                    }
                }
                catch { }


                PGMInfo_XML pgminfo_xml;
                if (File.Exists(filePath))
                {
                    pgminfo_xml = new PGMInfo_XML();
                    pgminfo_xml.FilePath = filePath;
                }
                else
                {
                    pgminfo_xml = new PGMInfo_XML { FilePath = filePath };
                }

                // A non-empty name on the returned node means the file already has a lines
                // element. Its lineNodes list holds the sections read from the file.
                PGMNode lineNode = pgminfo_xml.FindLinesNodeInfo(pgm_info.lines.nodePath);

                if (lineNode.name != null && lineNode.name != "")
                {
                    bool sectionFound = false;
                    string nodeName = "";
                    // Searches every stored section for a sub-node whose value equals the section
                    // name; the first section found is the one updated.
                    foreach (PGMLineNode node in lineNode.lineNodes)
                    {
                        // Stops the outer scan once an inner match has set sectionFound.
                        if (sectionFound) break;
                        if (node.subPGMNodes.Count > 0)
                        {
                            foreach (SubPGMNode sub in node.subPGMNodes)
                            {
                                // The match uses equality: the section whose sub-node value is the
                                // section name is picked, and the first match wins.
                                if (sub.value != "" && sub.value != null && sub.value == pgm_info.LineName.value)
                                {
                                    pgm_info.Line.name = node.name;
                                    // The section-name path swaps the text "Line" for the stored
                                    // node name, while the paths below swap the whole template
                                    // section path for the stored section's path.
                                    pgm_info.LineName.nodePath = pgm_info.LineName.nodePath.Replace("Line", node.name);
                                    // These Replace calls read pgm_info.Line.nodePath while it
                                    // still holds the template path, so the assignment after them
                                    // must stay last. Moved earlier, each call would replace
                                    // node.nodePath with itself and leave the template paths in
                                    // place.
                                    pgm_info.ShoreParams.nodePath = pgm_info.ShoreParams.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.FlowParams.nodePath = pgm_info.FlowParams.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.FlowSetting.nodePath = pgm_info.FlowSetting.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.FilterSetting.nodePath = pgm_info.FilterSetting.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.ThresholdSetting.nodePath = pgm_info.ThresholdSetting.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.EnvirParams.nodePath = pgm_info.EnvirParams.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.ResultParams.nodePath = pgm_info.ResultParams.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);
                                    pgm_info.Z.nodePath = pgm_info.Z.nodePath.Replace(pgm_info.Line.nodePath, node.nodePath);

                                    // The sub-nodes are added in a fixed order, and the same order
                                    // is used when a new section is created.
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.LineName);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.ShoreParams);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.FlowParams);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.FlowSetting);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.FilterSetting);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.ThresholdSetting);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.EnvirParams);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.ResultParams);
                                    pgm_info.Line.subPGMNodes.Add(pgm_info.Z);

                                    pgm_info.Line.nodePath = node.nodePath;

                                    nodeName = node.name;//获得检测到的断面名称对应的lineNode节点
                                    sectionFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    //如果能匹配上，此次计算的断面名称在pgm中有记录
                    if (nodeName != "" && sectionFound == true)
                    {
                        // Rewrites the matched section from pgm_info.Line, which carries only the
                        // nine sub-nodes gathered here.
                        pgminfo_xml.ModifyNodeInfo(pgm_info.Line);
                    }
                    else//如果匹配不上，说明此次计算的断面名称在pgm中未记录
                    {
                        //增加新的节点
                        string lm_index = (lineNode.lineNodes.Count + 1).ToString();
                        // A new section is numbered from the current section count. With three
                        // stored sections, lm_index is "4", and it is appended to the template
                        // name and path.
                        pgm_info.Line.name += lm_index;
                        pgm_info.Line.nodePath += lm_index;

                        string name = pgm_info.Line.name;
                        // Every occurrence of the text "Line" in each sub-node path is replaced by
                        // the new numbered section name.
                        pgm_info.LineName.nodePath = pgm_info.LineName.nodePath.Replace("Line", name);
                        pgm_info.ShoreParams.nodePath = pgm_info.ShoreParams.nodePath.Replace("Line", name);
                        pgm_info.FlowParams.nodePath = pgm_info.FlowParams.nodePath.Replace("Line", name);
                        pgm_info.FlowSetting.nodePath = pgm_info.FlowSetting.nodePath.Replace("Line", name);
                        pgm_info.FilterSetting.nodePath = pgm_info.FilterSetting.nodePath.Replace("Line", name);
                        pgm_info.ThresholdSetting.nodePath = pgm_info.ThresholdSetting.nodePath.Replace("Line", name);
                        pgm_info.EnvirParams.nodePath = pgm_info.EnvirParams.nodePath.Replace("Line", name);
                        pgm_info.ResultParams.nodePath = pgm_info.ResultParams.nodePath.Replace("Line", name);
                        pgm_info.Z.nodePath = pgm_info.Z.nodePath.Replace("Line", name);

                        pgm_info.Line.subPGMNodes.Add(pgm_info.LineName);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.ShoreParams);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.FlowParams);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.FlowSetting);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.FilterSetting);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.ThresholdSetting);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.EnvirParams);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.ResultParams);
                        pgm_info.Line.subPGMNodes.Add(pgm_info.Z);

                        // The whole lines element is removed and then written back from the
                        // in-memory list, which now ends with the new section. The other sections
                        // are rewritten from what FindLinesNodeInfo read.
                        pgminfo_xml.DeleteElementInfo(lineNode);
                        lineNode.lineNodes.Add(pgm_info.Line);
                        pgminfo_xml.AddElementLines(lineNode);
                    }
                }
                else
                {
                    //新增断面配置
                    pgm_info.FillLineInfo();
                    // With no lines element in the file, FillLineInfo builds one around this
                    // section and it is added as a new element.
                    pgminfo_xml.AddElementLines(pgm_info.lines);
                }
                return true;
            }
            catch
            {
                // Any exception, whether from building the values or from the XML calls, ends
                // here. The caller gets false with no detail.
                return false;
            }
        }

        /// <summary>
        /// 保存垂线流速参数
        /// </summary>
        /// <param name="filePath">pgm文件路径</param>
        /// <param name="para">参数集类</param>
        /// <param name="linename"></param>
        /// <param name="verticalData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SaveVertical(string filePath, ParaSet para, string linename, VerticalData verticalData)
        {
            try
            {
                // Adds a vertical entry to an existing section or updates one, found by section
                // name and vertical number. The lines element is read before VerticalParams is
                // filled; the lookup does not depend on those values.
                PGMInfo_XML pgminfo_xml;
                if (File.Exists(filePath))
                {
                    pgminfo_xml = new PGMInfo_XML();
                    pgminfo_xml.FilePath = filePath;
                }
                else
                {
                    pgminfo_xml = new PGMInfo_XML { FilePath = filePath };
                }
                PGMInfo pgm_info = new PGMInfo();
                PGMNode lineNode = pgminfo_xml.FindLinesNodeInfo(pgm_info.lines.nodePath);

                pgm_info.VerticalParams.value = "-1";
                // This VerticalNum string is the key compared with stored vertical entries below.
                pgm_info.VerticalParams.attribute["VerticalNum"] = verticalData.VerticalNum.ToString();
                pgm_info.VerticalParams.attribute["PingNum"] = verticalData.PingNum.ToString();
                pgm_info.VerticalParams.attribute["IP"] = verticalData.IP.ToString();
                pgm_info.VerticalParams.attribute["Dadcp"] = verticalData.Dadcp.ToString();
                pgm_info.VerticalParams.attribute["Coff"] = verticalData.Coff.ToString();
                pgm_info.VerticalParams.attribute["Level"] = verticalData.Level.ToString();
                pgm_info.VerticalParams.attribute["EdgeDepth"] = verticalData.EdgeDepth.ToString();

                pgm_info.LineName.value = linename;
                pgm_info.Line.attribute["Reference"] = para.Reference.ToString();
                pgm_info.Line.attribute["GPSoffset"] = para.GPSoffset.ToString();
                pgm_info.Line.attribute["CoordX"] = para.GPSoffset.ToString();
                pgm_info.Line.attribute["Gpsmethod"] = para.Gpsmethod.ToString();
                pgm_info.Line.attribute["Dadcp"] = para.Dadcp.ToString();
                pgm_info.Line.attribute["Badline"] = para.Badline.ToString();

                //新增参数设置，断面格式布尔标识符
                pgm_info.Line.attribute["DepthFlag"] = para.DepthFlag.ToString();

                //2022-02-13:修改垂线文件命名规则为按序号从1开始，无论是新建，还是打开更新
                if (lineNode.name != null && lineNode.name != "")
                {
                    // sectionFound marks the section that matched by name, and newFlag marks an
                    // existing vertical with the same number inside it.
                    bool sectionFound = false;
                    string nodeName = "";
                    bool newFlag = false;
                    string verticalNum = null;
                    PGMLineNode lineSubPGMNodes = default(PGMLineNode);
                    // The outer loop stops at the next section after a match, so only the
                    // sub-nodes of the matched section are checked for verticals.
                    foreach (PGMLineNode node in lineNode.lineNodes)
                    {
                        if (sectionFound) break;
                        if (node.subPGMNodes.Count > 0)
                        {
                            foreach (SubPGMNode sub in node.subPGMNodes)
                            {
                                // On a name match the section is recorded and the loop goes on, so
                                // the rest of that section's sub-nodes are then checked for a
                                // matching vertical.
                                if (sub.value != "" && sub.value != null && sub.value == pgm_info.LineName.value)
                                {
                                    pgm_info.Line.name = node.name;
                                    lineSubPGMNodes = node;
                                    lineSubPGMNodes.subPGMNodes = node.subPGMNodes;//存放断面节点下的子节点
                                    nodeName = node.name;
                                    pgm_info.Line.nodePath = node.nodePath;
                                    sectionFound = true;
                                    continue;
                                }
                                // Sub-nodes that come before the name sub-node, or that belong to
                                // sections not yet matched, are skipped.
                                if (!sectionFound)
                                {
                                    continue;
                                }
                                // Sections with seven or fewer sub-nodes are not searched for a
                                // vertical entry.
                                if (node.subPGMNodes.Count <= 7)
                                {
                                    continue;
                                }
                                if (!sub.attribute.ContainsKey("VerticalNum"))
                                {
                                    continue;
                                }
                                sub.attribute.TryGetValue("VerticalNum", out verticalNum);
                                // The comparison is on the ToString forms, so both sides must be
                                // formatted the same way to match.
                                if (verticalNum != pgm_info.VerticalParams.attribute["VerticalNum"])
                                {
                                    continue;
                                }
                                //2022-02-11:修改断面节点对应的垂线索引数量
                                sub.attribute["PingNum"] = verticalData.PingNum.ToString();
                                // PingNum is changed in place on the sub-node object read from the
                                // file, so the copy made below carries the new count. Every
                                // sub-node with a matching number is updated.
                                newFlag = true;
                            }
                        }
                    }
                    // Copies the matched section's sub-nodes, including any updated PingNum, into
                    // the section that will be written.
                    pgm_info.Line.subPGMNodes.AddRange(lineSubPGMNodes.subPGMNodes);
                    //如果能匹配上，此次计算的断面名称和垂线编号在pgm中有记录
                    if (nodeName != "" && newFlag == true)
                    {
                        // The vertical already exists, so the section is rewritten with its
                        // updated PingNum and no new entry.
                        pgminfo_xml.ModifyNodeInfo(pgm_info.Line);
                    }
                    else//如果匹配不上，说明此次计算的断面名称在pgm中未记录
                    {
                        //2022-02-11:增加垂线数量节点

                        string lm_index = (pgm_info.Line.subPGMNodes.Count - 7 + 1).ToString();
                        // The new vertical is numbered from the sub-node count less seven, plus
                        // one. For a section with nine sub-nodes, 9 - 7 + 1 gives "3".
                        pgm_info.VerticalParams.name += lm_index;
                        // The path is the section path followed by "-1" and the numbered vertical
                        // name.
                        pgm_info.VerticalParams.nodePath = pgm_info.Line.nodePath + "-1" + pgm_info.VerticalParams.name;
                        pgm_info.Line.subPGMNodes.Add(pgm_info.VerticalParams);
                        // The lines element is removed, the old section is swapped for the rebuilt
                        // one at the end of the list, and the element is written back.
                        pgminfo_xml.DeleteElementInfo(lineNode);
                        // Removes the matched section at its current position in the list. The
                        // rebuilt section is then appended at the end, so its position in the
                        // list changes.
                        int index = lineNode.lineNodes.IndexOf(lineSubPGMNodes);
                        lineNode.lineNodes.RemoveAt(index);
                        lineNode.lineNodes.Add(pgm_info.Line);
                        pgminfo_xml.AddElementLines(lineNode);
                    }
                }
                // When the file has no lines element, nothing is written and the method still
                // returns true.
                return true;
            }
            catch (Exception)
            {
                // Any exception while reading, matching or writing returns false.
                return false;
            }
        }


        /// <summary>
        /// 保存通讯参数
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SaveCommdParam(string filePath)
        {
            try
            {
                INIClass ini = new INIClass(filePath);
                string section = "CommSet";
                string value = "";
                // Each command is followed by a comma, so ["A", "B"] is saved as "A,B," and an
                // empty list saves "".
                foreach (string w in IFlowSys.SendCMD)
                {
                    value = value + w + ",";
                }
                // The joined list is stored under the SendCmd key of the CommSet section, which is
                // the key LoadLastConfigParam reads.
                ini.WriteString(section, "SendCmd", value);
                return true;
            }
            catch
            {
                // Any exception from the INI class returns false.
                return false;
            }

        }



        /// <summary>
        /// 加载最近使用的配置参数
        /// </summary>
        /// <param name="filePath">参数文件路径</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool LoadLastConfigParam(string filePath)
        {
            INIClass idb;
            string section = "CommSet";
            // A missing file returns false and leaves SendCMD unchanged.
            if (File.Exists(filePath))            
            {
                idb = new INIClass(filePath);
                section = "CommSet";
            }
            else
            {
                return false;
            }

            // Appends to whatever SendCMD already holds without clearing it. Split keeps the empty
            // piece after the trailing comma that SaveCommdParam writes, so "A,B," adds "A", "B"
            // and "". There is no catch here, so read errors reach the caller.
            IFlowSys.SendCMD.AddRange(idb.ReadString(section, "SendCmd").Split(','));

            return true;
        }





    }

   

}
