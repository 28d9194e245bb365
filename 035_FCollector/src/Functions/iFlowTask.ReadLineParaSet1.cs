/*
 * Loads the measurement parameters for one named line from a parameter file into a ParaSet, and
 * also returns the current position offset and angle. The method reads the file, finds the line
 * node whose numbered child holds the requested line name, and maps each child node's name and
 * attributes onto the ParaSet. Along the way it overwrites shared state outside the result:
 * Offset, EAAngle, OffsetZ, EstimateValue, Closedloop, IFlowSys.LineResultData and
 * IFowTask.meaScreenConfig. On success it returns true with a clone of the filled set; on failure
 * it returns false with a default set and saves the XML document back to the path.
 */
using FCollector.DataStruct;
using FCollector.DataStruct.PGMStruct;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Xml.Serialization;
using static FCollector.DataStruct.IFlowSys;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ReadLineParaSet1(string lineName, string filePath, out ParaSet para, out GPSPositionOffset offset, out float angle)
        {
            PGMInfo lyfPgmInfo = new PGMInfo();
            PGMInfo_XML lineXML = new PGMInfo_XML();
            // If Global.ReadPGMXML fails, the second reader is tried. If both fail, the method
            // returns early without touching the file. If the first reader succeeds, lineXML stays
            // the object created just above.
            if (!Global.ReadPGMXML(filePath))
            {
                if (!Tools.InternetFileOp.ReadPGMFromINShowini(filePath, Tools.InternetFileOp.NetMode.Read))
                {
                    // The early return still hands back the current Offset and EAAngle fields, so
                    // callers get the last known values rather than zeros.
                    para = new ParaSet(true); angle = EAAngle; offset = Offset; // 初始化一个空对象，并给予offset赋值
                    return false;
                }
                lineXML = new PGMInfo_XML(); lineXML.FilePath = filePath;// 读取xml文件内容到对象中
            }
            try
            {
                // The node path comes from a freshly constructed PGMInfo, so the lookup always
                // starts from that object's default path.
                lyfPgmInfo.lines = lineXML.FindLinesNodeInfo(lyfPgmInfo.lines.nodePath);
                PGMLineNode curLine = new PGMLineNode();
                //查找 断面线所在的xml节点
                if (lyfPgmInfo.lines.lineNodes.Count > 0)
                {
                    // byfFlag ends the outer loop on the next pass after a match, so the first
                    // matching node wins and later nodes with the same name are ignored.
                    bool byfFlag = false;
                    int nodeNumber = 0;
                    // nodeNumber is the 1-based position of the node being examined, so the third node is
                    // matched against the child name "平面3GPS断面编号". It is incremented before the
                    // break check, so it always equals the current node's index.
                    foreach (var byfline in lyfPgmInfo.lines.lineNodes)
                    {
                         nodeNumber++;
                        if (byfFlag)
                            break;
                        if (byfline.subPGMNodes != null && byfline.subPGMNodes.Count>0)
                        {
                            foreach (var item2 in byfline.subPGMNodes)
                            {
                                // For example, in the second node only a child named "平面2GPS断面编号"
                                // whose value equals lineName counts as a match.
                                var byfTmp = "平面" + nodeNumber.ToString() + "GPS断面编号";
                                if (lineName != item2.value || item2.name != byfTmp)
                                    continue;
                                byfFlag = true;
                                curLine = byfline;
                                break;
                            }
                        }
                    }
                }
                // 赋值参数
                if (curLine.subPGMNodes != null && curLine.subPGMNodes.Count > 0)
                {
                    ParaSet paraSet = new ParaSet();
                    // Text that is not a number makes the Convert calls throw. The catch below
                    // turns that into a logged false result.
                    paraSet.Reference = Convert.ToInt32(curLine.attribute["测区基准模式"]);
                    paraSet.Dadcp = Convert.ToSingle(curLine.attribute["DA参考长度"]);
                    paraSet.GPSoffset = Convert.ToSingle(curLine.attribute["X偏心距"]);
                    paraSet.GPSoffset = Convert.ToSingle(curLine.attribute["Y偏心距"]);
                    paraSet.Gpsmethod = Convert.ToInt32(curLine.attribute["GPS获取起点距方式"]);
                    paraSet.Badline = Convert.ToInt32(curLine.attribute["跳过有问题的断面"]);
                    paraSet.DepthFlag = Convert.ToInt32(curLine.attribute["误差可疑时使用深度值"]);

                    // Children are handled in document order, and each name selects which fields
                    // it fills. Some cases write to shared fields instead of to paraSet, so those
                    // changes persist even if a later child throws.
                    foreach (var item2 in curLine.subPGMNodes)
                    {
                        string tmpValue = item2.name;
                        switch (tmpValue)
                        {
                            case "开始边":
                                paraSet.Leftstart = Convert.ToInt32(item2.value);
                                paraSet.Sidenum = Convert.ToInt32(item2.attribute["边数"]);
                                paraSet.Alpha = new float[2];
                                paraSet.Alpha[0] = Convert.ToSingle(item2.attribute["阿尔法1"]);
                                paraSet.Alpha[1] = Convert.ToSingle(item2.attribute["阿尔法2"]);
                                paraSet.Dist = new float[2];
                                paraSet.Dist[0] = Convert.ToSingle(item2.attribute["Dist1"]);
                                paraSet.Dist[1] = Convert.ToSingle(item2.attribute["Dist2"]);
                                break;
                            case "流速系数":
                                paraSet.Topmethod = Convert.ToInt32(item2.attribute["表层流速系数方式"]);
                                paraSet.Btmmethod = Convert.ToInt32(item2.attribute["底层流速系数方式"]);
                                paraSet.CoeffTop = Convert.ToDouble(item2.attribute["表层流速系数"]);
                                paraSet.CoeffBtm = Convert.ToDouble(item2.attribute["底层流速系数"]);
                                break;
                            case "路线参数":
                                paraSet.Sectarea = Convert.ToInt32(item2.attribute["法计算流量面积"]);
                                paraSet.Angle = Convert.ToSingle(item2.attribute["流速矢量修正角"]);
                                paraSet.Deltopcell = Convert.ToInt32(item2.attribute["表层减去的单元数"]);
                                paraSet.Delbtmcell = Convert.ToInt32(item2.attribute["底层减去的单元数"]);
                                break;
                            case "DA处理参数":
                                paraSet.Weighdepth = Convert.ToInt32(item2.attribute["DA深度修正"]);
                                paraSet.Depthfilter = Convert.ToInt32(item2.attribute["平均深度过滤异常值"]);
                                // These two settings are optional. When a key is absent,
                                // meaScreenConfig keeps whatever value it already had.
                                if (item2.attribute.ContainsKey("补偿自动计算使能"))
                                {
                                    IFowTask.meaScreenConfig.Compensation = Convert.ToInt32(item2.attribute["补偿自动计算使能"]);
                                }
                                if (item2.attribute.ContainsKey("深度信号自适应平滑距离对应的单元数"))
                                {
                                    IFowTask.meaScreenConfig.WaterDepthSmooth = Convert.ToInt32(item2.attribute["深度信号自适应平滑距离对应的单元数"]);

                                }
                                paraSet.Btmfltrdep = Convert.ToInt32(item2.attribute["底跟踪使用滤波后深度"]);
                                paraSet.Boatthree = Convert.ToInt32(item2.attribute["使用三点修正船速"]);
                                paraSet.Waterthree = Convert.ToInt32(item2.attribute["使用三点修正水速"]);
                                // EstimateValue is a field of the task, not of the ParaSet, so it
                                // is not part of the cloned result.
                                EstimateValue = Convert.ToInt32(item2.attribute["三点估算修正值"]);

                                // Unlike the other keys, this one is checked both for presence and
                                // for a null value before Closedloop.percent is replaced.
                                if (item2.attribute.ContainsKey("闭合差演算上限") && item2.attribute["闭合差演算上限"] != null)
                                {
                                    Closedloop.percent = Convert.ToSingle(item2.attribute["闭合差演算上限"]);
                                }

                                break;
                            case "误差限值":
                                paraSet.Boaterror = Convert.ToSingle(item2.attribute["船速误差限值"]);
                                paraSet.Watererror = Convert.ToSingle(item2.attribute["水速误差限值"]);
                                paraSet.Boatup = Convert.ToSingle(item2.attribute["船速修正上限值"]);
                                paraSet.Waterup = Convert.ToSingle(item2.attribute["水速修正上限值"]);
                                paraSet.Fishstr = Convert.ToSingle(item2.attribute["异常鱼群强度"]);
                                break;
                            case "外业数据处理":
                                paraSet.ExternalFlag = Convert.ToInt32(item2.attribute["是否录入外业数据"]);
                                paraSet.KPFlag = Convert.ToInt32(item2.attribute["和开平软件兼容"]);
                                Offset.x_offset = Convert.ToSingle(item2.attribute["X偏心距"]);
                                Offset.y_offset = Convert.ToSingle(item2.attribute["Y偏心距"]);
                                EAAngle = Convert.ToSingle(item2.attribute["地磁角偏角"]);
                                // The Z offset is optional, and a bad value is swallowed here. In
                                // either case OffsetZ keeps its previous value and the rest of the
                                // parameters still load.
                                try
                                {
                                    if (item2.attribute.Keys.Contains("Z偏心距"))
                                    {
                                        OffsetZ = Convert.ToSingle(item2.attribute["Z偏心距"]);
                                    }
                                }
                                catch
                                {

                                }
                             
                              
                                break;
                            case "报告抬头":
                                // The three attributes are joined with underscores. For example,
                                // values A, B and 7 give "A_B_7".
                                IFlowSys.LineResultData = item2.attribute["RecordName"] + "_" + item2.attribute["OrderID"] + "_" + item2.attribute["FlowMeasNum"];
                                break;
                            default:
                                // Any name that reaches this branch must be non-empty, because an
                                // empty name would throw on the first character and land in the
                                // catch.
                                if (item2.name[0] == 's')
                                {
                                    switch (tmpValue)
                                    {
                                        case "s0点云阈值":
                                            paraSet.Leftstart = Convert.ToInt32(item2.value); break;
                                        case "s1原始前点云阈值":
                                            paraSet.Sidenum = Convert.ToInt32(item2.value); break;
                                        case "s2滤波后前点云阈值":
                                            paraSet.Alpha = new float[2];
                                            paraSet.Alpha[0] = Convert.ToSingle(item2.value); break;
                                        // This case writes into the array created by the s2 case,
                                        // so that child must come before this one in the file. The
                                        // same holds for s4 before s5.
                                        case "s3滤波后后点云阈值":
                                            paraSet.Alpha[1] = Convert.ToSingle(item2.value); break;
                                        case "s4提取KP微粒U值":
                                            paraSet.Dist = new float[2];
                                            paraSet.Dist[0] = Convert.ToSingle(item2.value); break;
                                        case "s5提取KP微粒V值":
                                            paraSet.Dist[1] = Convert.ToSingle(item2.value); break;
                                        default:
                                            break;
                                    }
                                }
                                else if (item2.name[0] != 'f')
                                {
                                    // A name such as "h12" becomes key 12 once the "h" characters
                                    // are removed, and a value such as "[1.5,2]" becomes a
                                    // two-element float array. A name whose remainder is not an
                                    // integer throws and ends in the catch.
                                    IFowTask.Closedloop.Z.Add(Convert.ToInt32(item2.name.Replace("h", "")), JsonConvert.DeserializeObject<float[]>(item2.value));
                                }
                                break;

                        }
                    }
                    // The caller receives a clone of paraSet. Offset and angle come from the
                    // fields that the "外业数据处理" case may have just updated.
                    para = (ParaSet)paraSet.Clone(); offset = Offset; angle = EAAngle;

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any conversion or lookup failure above is only logged. Execution then continues
                // with the same default result that is used when no line matched.
                LogFunction.WriteRunningErrInfo("iFlowTask.ReadLineParaSet1", ex);
            }
            // This default set is built with the flag constructor, and the two flow coefficient
            // methods are fixed at 6 and 7.
            para = new ParaSet(true); para.Topmethod = 6; para.Btmmethod = 7; offset = Offset;
            angle = EAAngle;
            // This save runs whenever the read succeeded but no parameters were returned. That
            // covers both an unmatched line name and an exception during parsing.
            lineXML.Doc.Save(filePath);//新建文件;
            return false;
        }


    }
}
