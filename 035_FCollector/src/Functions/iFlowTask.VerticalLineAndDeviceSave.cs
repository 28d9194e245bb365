/*
 * Reads one measurement line's processing parameters from a parameter file through PGMInfo_XML,
 * and saves serial port settings to an INI file, as part of the iFlowTask class. The reader finds
 * the line node whose L_n entry matches the requested line name. It copies that node's attributes
 * into a new ParaSet and a list of VerParam entries. Along the way it updates shared task state:
 * Offset, EAAngle, EstimateValue, IFlowSys.LineResultData and the screen configuration. Offset and
 * EAAngle are handed back as out values after that update. The saver writes the iFlowDevice,
 * GNSSSetting, MRUSeting and SounderSetting port settings under fixed section names.
 */
using FCollector.DataStruct;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {


        /// <summary>
        /// 从sup文件中读电子测深仪相关传感器
        /// </summary>
        /// <param name="lineName">断面名称</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="para">参数</param>
        /// <param name="paramList">测量深度比例</param>
        /// <param name="offset">偏移量</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ReadVerLineParaSet(string lineName, string filePath, out ParaSet para, out GPSPositionOffset offset, out float angle, out List<VerParam> paramList)
        {
            // A missing file is not treated as an exception. Every out value is still assigned,
            // using the current Offset and EAAngle and an empty VerParam list, and false tells the
            // caller that nothing was loaded.
            if (!File.Exists(filePath))
            {
                para = new FCollector.DataStruct.ParaSet(true);
                offset = Offset;
                angle = EAAngle;
                paramList = new List<VerParam>();
                return false;
            }
            // xml only supplies the node path of the lines section. FindLinesNodeInfo reads the
            // file named by pgmReader.FilePath, so FilePath must be set before that call.
            FCollector.DataStruct.PGMStruct.PGMInfo xml = new FCollector.DataStruct.PGMStruct.PGMInfo();
            FCollector.DataStruct.PGMStruct.PGMInfo_XML pgmReader = new FCollector.DataStruct.PGMStruct.PGMInfo_XML();
            pgmReader.FilePath = filePath;
            paramList = new List<VerParam>();
            try
            {
                xml.lines = pgmReader.FindLinesNodeInfo(xml.lines.nodePath);
                // Stays a fresh, unmatched node if no line name matches. The check on its
                // subPGMNodes below then decides whether anything is parsed.
                FCollector.DataStruct.PGMStruct.PGMLineNode lineNode = new FCollector.DataStruct.PGMStruct.PGMLineNode();
                if (xml.lines.lineNodes.Count > 0)
                {
                    bool islin = false;
                    // This is the 1-based position of the current line node, and the n-th node
                    // must carry a sub-node named L_n that holds its line name. For example, the
                    // third node matches only if it has an L_3 entry whose value equals lineName.
                    int staIndex = 0;
                    foreach (var item in xml.lines.lineNodes)
                    {
                        staIndex++;
                        // Ends the outer scan on the iteration after a match. The counter has
                        // already moved on by then, but it is not used afterwards.
                        if (islin)
                            break;
                        if (item.subPGMNodes.Count > 0)
                        {
                            foreach (var items in item.subPGMNodes)
                            {
                                string tlineNum = $"L_{staIndex}";
                                if (items.name == tlineNum)
                                {
                                    if (lineName == items.value)
                                    {
                                        islin = true;
                                        lineNode = item;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
                // Only a matched line that has sub-nodes is parsed. Otherwise control drops to the
                // default result and the method returns false.
                if (lineNode.subPGMNodes.Count > 0)
                {
                    ParaSet param = new ParaSet();
                    // GetValue converts the attribute text. Integer fields cast its result, which
                    // drops the fraction toward zero, so 2.9 becomes 2.
                    param.Reference = (int)GetValue(lineNode.attribute["DisplayNumber"]);
                    param.Dadcp = GetValue(lineNode.attribute["DadcpNumber"]);
                    param.GPSoffset = GetValue(lineNode.attribute["GPSoffset"]);
                    param.GPSoffset = GetValue(lineNode.attribute["QGPSoffset"]);
                    param.Gpsmethod = (int)GetValue(lineNode.attribute["GPSMethod"]);
                    param.Badline = (int)GetValue(lineNode.attribute["BadLine"]);
                    param.DepthFlag = (int)GetValue(lineNode.attribute["DepthFlag"]);
                    List<FCollector.DataStruct.PGMStruct.SubPGMNode> dtList = lineNode.subPGMNodes;
                    // Cleared right after creation, so the list ends up holding only the Vpar
                    // entries of this line.
                    paramList.Clear();//测深比例清空
                    VerParam fparams = default(VerParam);
                    #region 从xml取固定参数
                    // Each sub-node is matched by name. Unknown names fall to default and are
                    // ignored, and a name that appears twice overwrites the earlier values.
                    foreach (var item in dtList)
                    {
                        switch (item.name)
                        {
                            #region 基本参数
                            case "sideParameter":
                                param.Leftstart = (int)GetValue(item.value);
                                param.Sidenum = (int)GetValue(item.attribute["Sidenum"]);
                                param.Alpha = new float[2];
                                param.Alpha[0] = GetValue(item.attribute["Alpha1"]);
                                param.Alpha[1] = GetValue(item.attribute["Alpha2"]);
                                param.Dist = new float[2];
                                param.Dist[0] = GetValue(item.attribute["Dist1"]);
                                param.Dist[1] = GetValue(item.attribute["Dist2"]);
                                break;
                            case "ExtrapMethod":
                                param.Topmethod = (int)GetValue(item.attribute["Topmethod"]);
                                param.Btmmethod = (int)GetValue(item.attribute["Btmmethod"]);
                                param.CoeffTop = Convert.ToDouble(item.attribute["CoeffTop"]);
                                param.CoeffBtm = Convert.ToDouble(item.attribute["CoeffBtm"]);
                                break;
                            case "SectionParam":
                                param.Sectarea = (int)GetValue(item.attribute["Object"]);
                                param.Angle = GetValue(item.attribute["Angle"]);
                                param.Deltopcell = (int)GetValue(item.attribute["Deltopcell"]);
                                param.Delbtmcell = (int)GetValue(item.attribute["Delbtmcell"]);
                                break;
                            #endregion
                            #region 换行参数
                            // Unlike the other cases, this one writes shared task state directly.
                            // Offset and EAAngle change at once and are copied into the out values
                            // after the loop.
                            case "ExternalPara":
                                param.ExternalFlag = (int)GetValue(item.attribute["ExternalFlag"]);
                                param.KPFlag = (int)GetValue(item.attribute["KPFlag"]);
                                Offset.x_offset = GetValue(item.attribute["UpDown"]);
                                Offset.y_offset = GetValue(item.attribute["LeftRight"]);
                                EAAngle = GetValue(item.attribute["UsedNumber"]);
                                break;
                            case "LineId":
                                // Stores a label of the form StartBankID-EndBankID-LineName in a
                                // static shared field; for example, bank IDs A and B with line L1
                                // give A-B-L1.
                                FCollector.DataStruct.IFlowSys.LineResultData = $"{item.attribute["StartBankID"]}-{item.attribute["EndBankID"]}-{item.attribute["LineName"]}";
                                break;
                            #endregion
                            #region 滤波参数
                            case "filterParameter":
                                param.Weighdepth = (int)GetValue(item.attribute["Weighdepth"]);
                                param.Depthfilter = (int)GetValue(item.attribute["Depthfilter"]);
                                // Only Compensation and WaterDepthSmooth are checked before
                                // reading in this node. When either is absent, the screen
                                // configuration keeps its previous value.
                                if (item.attribute.ContainsKey("Compensation"))
                                {
                                    FCollector.DataStruct.IFlowSys.IFowTask.meaScreenConfig.Compensation = (int)GetValue(item.attribute["Compensation"]);
                                }
                                if (item.attribute.ContainsKey("WaterDepthSmooth"))
                                {
                                    FCollector.DataStruct.IFlowSys.IFowTask.meaScreenConfig.WaterDepthSmooth = ((int)GetValue(item.attribute["WaterDepthSmooth"]));
                                }
                                param.Btmfltrdep = (int)GetValue(item.attribute["Btmfltrdep"]);
                                param.Boatthree = (int)GetValue(item.attribute["Boatthree"]);
                                param.Waterthree = (int)GetValue(item.attribute["Waterthree"]);
                                // SpeedValue updates the task's EstimateValue rather than a field
                                // of the returned ParaSet.
                                EstimateValue = (int)GetValue(item.attribute["SpeedValue"]);
                                break;
                            #endregion
                            #region 误差编辑专有
                            case "ErrorEditParameter":
                                param.Boaterror = GetValue(item.attribute["Boaterror"]);
                                param.Watererror = GetValue(item.attribute["Watererror"]);
                                param.Boatup = GetValue(item.attribute["Boatup"]);
                                param.Waterup = GetValue(item.attribute["Waterup"]);
                                param.Fishstr = GetValue(item.attribute["Fishstr"]);
                                break;
                            #endregion
                            default:
                                break;
                        }
                        // Vpar is tested outside the switch, and each Vpar node appends one
                        // VerParam in file order. A missing attribute passes an empty string to
                        // GetValue instead of indexing a key that is not there.
                        if (item.name == "Vpar")
                        {
                            fparams = new VerParam(true);
                            fparams.index = (int)GetValue(item.attribute.ContainsKey("Index") ? item.attribute["Index"] : "");
                            fparams.EdgeDepth = GetValue(item.attribute.ContainsKey("EdgeDepth") ? item.attribute["EdgeDepth"] : "");
                            fparams.level = GetValue(item.attribute.ContainsKey("Level") ? item.attribute["Level"] : "");
                            fparams.IP = GetValue(item.attribute.ContainsKey("IP") ? item.attribute["IP"] : "");
                            fparams.coff = GetValue(item.attribute.ContainsKey("Coefficient") ? item.attribute["Coefficient"] : "");
                            fparams.Dadcp = GetValue(item.attribute.ContainsKey("Dadcp") ? item.attribute["Dadcp"] : "");
                            fparams.pingnum = (int)GetValue(item.attribute.ContainsKey("PingCount") ? item.attribute["PingCount"] : "");
                            paramList.Add(fparams);
                        }
                    }
                    #endregion
                    para = (ParaSet)param.Clone();
                    // Read after the loop so the out values reflect any ExternalPara node of this
                    // line.
                    offset = Offset;
                    angle = EAAngle;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is only traced. Fields changed before the failure, such as Offset
                // or EAAngle, keep their new values, and the method falls through to the default
                // result.
                Trace.WriteLine(ex);
            }
            // Reached when no line matched or parsing threw. The out values get the same defaults
            // as in the missing-file case.
            para = new FCollector.DataStruct.ParaSet(true);
            offset = Offset;
            angle = EAAngle;
            paramList = new List<VerParam>();
            return false;
        }

        /// <summary>
        /// 保存通讯配置
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveDeviceParam(string filePath)
        {
            #region
            try
            {
                // Any exception while opening or writing the INI file makes the method return
                // false instead of propagating.
                INIClass config = new INIClass(filePath);
                string tempstr = "";
                // The Crossline section records a fixed version string and the local save time at
                // minute precision, in yyyy-MM-dd HH:mm form.
                string appName = "Crossline";
                config.WriteString(appName, "Version", "1.0");
                tempstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                config.WriteString(appName, "LastProgram", tempstr);
                // Values are stored as ToString text, so enum settings such as Parity and StopBits
                // are written by name, and DtrEnable and RtsEnable as True or False.
                appName = "iFlowDevice";
                config.WriteString(appName, "Type", iFlowDevice.DeviceType.ToString());
                config.WriteString(appName, "PortName", iFlowDevice.PortName);
                config.WriteString(appName, "FormatName", iFlowDevice.FormatName);
                config.WriteString(appName, "BaudRate", iFlowDevice.BaudRate.ToString());
                config.WriteString(appName, "DataBits", iFlowDevice.Settings.DataBits.ToString());
                config.WriteString(appName, "StopBits", iFlowDevice.Settings.StopBits.ToString());
                config.WriteString(appName, "Parity", iFlowDevice.Settings.Parity.ToString());
                config.WriteString(appName, "Handshake", iFlowDevice.Settings.Handshake.ToString());
                config.WriteString(appName, "DtrEnable", iFlowDevice.Settings.DtrEnable.ToString());
                config.WriteString(appName, "RtsEnable", iFlowDevice.Settings.RtsEnable.ToString());
                // The remaining sections store only a port name and baud rate each. The
                // WaterQuality section takes its values from SounderSetting.
                appName = "GPS";
                config.WriteString(appName, "PortName", GNSSSetting.PortName);
                config.WriteString(appName, "BaudRate", GNSSSetting.BaudRate.ToString());
                appName = "Prh";
                config.WriteString(appName, "PortName", MRUSeting.PortName);
                config.WriteString(appName, "BaudRate", MRUSeting.BaudRate.ToString());
                appName = "WaterQuality";
                config.WriteString(appName, "PortName", SounderSetting.PortName);
                config.WriteString(appName, "BaudRate", SounderSetting.BaudRate.ToString());
            }
            catch
            {
                return false;
            }
            #endregion
            // Reached only when every write finished without an exception.
            return true;
        }

    }
}
