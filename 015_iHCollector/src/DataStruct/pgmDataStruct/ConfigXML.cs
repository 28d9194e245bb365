/*
 * Keeps one project settings XML document in m_Project and moves values between it and the shared
 * iHFlowSys.Param and FCollector.DataStruct.IFlowSys state. CreateProjectFile builds a new
 * document and saves it to XmlPath. The new document has empty Header, SiteInfo, DeviceInfo and
 * CMDInfo sections, an empty Lines list and a VelParam snapshot of the current parameters.
 * ReadProjectFile and GetParamConfig load XmlPath and parse values back into that state, with
 * multi-part values stored as comma-separated text. Methods that use DocumentElement without
 * loading first need one of those three to have run, since the constructors leave m_Project with
 * no root. Most methods catch exceptions and report failure only as false or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iHCollector;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Xml;
using static System.Collections.Specialized.BitVector32;
using ExcelDataReader;

namespace iHCollector.DataStruct.pgmDataStruct
{
    /// <summary>
    /// Edits made through ModifyNodeInfo change only the in-memory document; they reach disk when
    /// SaveProject, SaveParam or CreateLineInfo saves.
    /// </summary>
    public class ConfigXML
    {
        /// <summary>
        /// Replaced by a new instance in CreateProjectFile, so a reference taken before that call
        /// no longer points at the document in use afterward.
        /// </summary>
        public XmlDocument m_Project;
        /// <summary>
        /// Null after the parameterless constructor; CreateProjectFile, CreateLineInfo,
        /// ReadProjectFile and GetParamConfig all save to or load from this path.
        /// </summary>
        public string XmlPath;

        public ConfigXML()
        {
            // Starts with no DocumentElement until CreateProjectFile or a load fills it.
            m_Project = new XmlDocument();
        }

        /// <summary>
        /// A project kept at the given file; CreateProjectFile writes it there.
        /// </summary>
        public ConfigXML(string xmlPath) : this()
        {
            XmlPath = xmlPath;
        }

        public bool CreateProjectFile()
        {
            try
            {
                // Discards whatever was loaded before; the new document is built from scratch.
                m_Project = new XmlDocument();
                // 创建一个新文档
                XmlDeclaration dec = m_Project.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                m_Project.AppendChild(dec);
                XmlElement rootNode = m_Project.CreateElement("Project");
                m_Project.AppendChild(rootNode);
                // 添加节点
                XmlElement headerNode = (XmlElement)CreateHeaderInfo(m_Project);
                // Each Create*Info call passes no path, so it returns a detached node that is
                // appended here; a null from a failed builder makes AppendChild throw, and the
                // method returns false.
                m_Project.DocumentElement.AppendChild(headerNode);
                XmlElement infoNode = (XmlElement)CreateSiteInfo(m_Project);
                m_Project.DocumentElement.AppendChild(infoNode);
                XmlElement deviceNode = (XmlElement)CreateDeviceInfo(m_Project);
                m_Project.DocumentElement.AppendChild(deviceNode);
                // VelParam is filled from the current iHFlowSys.Param values, so the new file
                // starts with the parameters in memory at creation time.
                XmlElement configNode = (XmlElement)CreateConfigInfo(m_Project);
                m_Project.DocumentElement.AppendChild(configNode);
                // Lines starts empty; CreateLineInfo adds Line children to it.
                XmlElement lineNode = m_Project.CreateElement("Lines");
                m_Project.DocumentElement.AppendChild(lineNode);
                XmlElement commandNode = (XmlElement)CreateCommandInfo(m_Project);
                m_Project.DocumentElement.AppendChild(commandNode);
                // Saving is part of the same try, so a true result means the file was written.
                m_Project.Save(XmlPath);
                return true;
            }
            catch
            {
                return false;
            }
        }


        public XmlNode CreateHeaderInfo(XmlDocument project, string path = null)
        {
            try
            {
                XmlNode headerNode = project.CreateElement("Header");

                XmlNode softName = project.CreateElement("SoftName");
                headerNode.AppendChild(softName);

                XmlNode softTitle = project.CreateElement("SoftTitle");
                headerNode.AppendChild(softTitle);

                XmlNode version = project.CreateElement("Version");
                headerNode.AppendChild(version);

                XmlNode copyright = project.CreateElement("Copyright");
                headerNode.AppendChild(copyright);
                if (path != null)
                {
                    project.DocumentElement.AppendChild(headerNode);
                    project.Save(path);
                }
                return headerNode;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds SiteInfo with empty children; the path handling works as in CreateHeaderInfo.
        /// </summary>
        public XmlNode CreateSiteInfo(XmlDocument project, string path = null)
        {
            try
            {
                XmlNode siteNode = project.CreateElement("SiteInfo");

                XmlNode sitesCount = project.CreateElement("SitesCount");
                siteNode.AppendChild(sitesCount);

                XmlNode siteName = project.CreateElement("SiteName");
                siteNode.AppendChild(siteName);

                XmlNode siteCode = project.CreateElement("SiteCode");
                siteNode.AppendChild(siteCode);

                XmlNode location = project.CreateElement("Location");
                siteNode.AppendChild(location);

                XmlNode Lasttime = project.CreateElement("Lasttime");
                siteNode.AppendChild(Lasttime);

                if (path != null)
                {
                    project.DocumentElement.AppendChild(siteNode);
                    project.Save(path);
                }

                return siteNode;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// SaveParam stores the custom command list in CustomCMD joined with ';', and
        /// ReadProjectFile splits it again.
        /// </summary>
        public XmlNode CreateCommandInfo(XmlDocument project, string path = null)
        {
            try
            {
                XmlNode commandNode = project.CreateElement("CMDInfo");

                XmlNode modeNode = project.CreateElement("ModeCommand");
                commandNode.AppendChild(modeNode);

                XmlNode customNode = (XmlNode)(project.CreateElement("CustomCMD"));
                commandNode.AppendChild(customNode);

                if (path != null)
                {
                    project.DocumentElement.AppendChild(commandNode);
                    project.Save(path);
                }

                return commandNode;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// CommParams is created empty here, and PortName, BaudRate and the serial flags are its
        /// siblings under DeviceInfo; SaveParam writes to these DeviceInfo/... paths.
        /// </summary>
        public XmlNode CreateDeviceInfo(XmlDocument project, string path = null)
        {
            try
            {
                // No DeviceType element is created here, so SaveParam's DeviceInfo/DeviceType
                // update finds nothing in a file built by CreateProjectFile.
                XmlNode deviceNode = project.CreateElement("DeviceInfo");

                XmlNode commNode = project.CreateElement("CommParams");
                deviceNode.AppendChild(commNode);

                XmlNode nameNode = project.CreateElement("PortName");
                deviceNode.AppendChild(nameNode);

                XmlNode baudRateNode = project.CreateElement("BaudRate");
                deviceNode.AppendChild(baudRateNode);

                XmlNode settingsNode = project.CreateElement("Settings");
                deviceNode.AppendChild(settingsNode);

                XmlNode dataBitsNode = project.CreateElement("DataBits");
                deviceNode.AppendChild(dataBitsNode);

                XmlNode parityNode = project.CreateElement("Parity");
                deviceNode.AppendChild(parityNode);

                XmlNode stopBitsNode = project.CreateElement("StopBits");
                deviceNode.AppendChild(stopBitsNode);

                XmlNode rtsEnableNode = project.CreateElement("RtsEnable");
                deviceNode.AppendChild(rtsEnableNode);

                XmlNode dtrEnableNode = project.CreateElement("DtrEnable");
                deviceNode.AppendChild(dtrEnableNode);
                if (path != null)
                {
                    project.DocumentElement.AppendChild(deviceNode);
                    project.Save(path);
                }
                return deviceNode;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Appends a Line entry for fullPath under Lines and saves the whole document to XmlPath.
        /// It needs Header/SoftTitle and, after the block below, a Lines element; if either lookup
        /// fails, it throws and false is returned.
        /// </summary>
        public bool CreateLineInfo(   string fullPath)
        {
            try
            {
                // SoftTitle "true" marks a layout where Line elements sit directly under the root.
                // This block moves them into a new Lines element, then sets the mark to "false" so
                // it runs only once.
                if (m_Project.DocumentElement.SelectSingleNode("Header").SelectSingleNode("SoftTitle").InnerText == "true")
                {
                    XmlNodeList lines;
                    lines = m_Project.DocumentElement.SelectNodes("Line");
                    m_Project.DocumentElement.AppendChild(m_Project.CreateElement("Lines"));
                    // DeleteNode removes the first root-level Line on each pass, so repeating it
                    // Count times detaches every Line found; the loop below re-adds them under
                    // Lines.
                    for (var i = 0; i < lines.Count; i++)
                        DeleteNode(m_Project, "Line");
                    foreach (XmlNode line in lines)
                    {
                        // SelectSingleNode returns the first Lines child, so if the root already
                        // had one, the moved nodes go there rather than into the element added
                        // above.
                        m_Project.DocumentElement.SelectSingleNode("Lines").AppendChild(line);  
                    }
                    m_Project.DocumentElement.SelectSingleNode("Header").SelectSingleNode("SoftTitle").InnerText ="false";

                }
                XmlNode infoNode = m_Project.CreateElement("Line");
   
                XmlAttribute atttr = m_Project.CreateAttribute("Index");
                // Index is the count of Line entries already under Lines, so numbering starts at
                // 0: with two lines present, the new one gets "2".
                atttr.Value = m_Project.DocumentElement.SelectSingleNode("Lines").SelectNodes("Line").Count.ToString();
                infoNode.Attributes.Append(atttr);

                atttr = m_Project.CreateAttribute("Checked");
                atttr.Value = "True";
                infoNode.Attributes.Append(atttr);


                // Drops folder and extension, e.g. C:\data\L1.ihllx gives L1; ReadProjectFile
                // rebuilds its dictionary key from this Name.
                string lineName = Path.GetFileNameWithoutExtension(fullPath);

                XmlNode name = m_Project.CreateElement("Name");
                name.InnerText = lineName;
                infoNode.AppendChild(name);

                XmlNode path = m_Project.CreateElement("FilePath");
                path.InnerText = fullPath;
                infoNode.AppendChild(path);

                // Each line gets its own VelParam snapshot of the current iHFlowSys.Param values,
                // which ReadProjectFile reads per line.
                XmlNode configNode = CreateConfigInfo(m_Project);
                infoNode.AppendChild(configNode);

                m_Project.DocumentElement.SelectSingleNode("Lines").AppendChild(infoNode);
                // The SaveProject result isn't checked, so true means the Line node was added in
                // memory even if writing the file failed.
                SaveProject(XmlPath);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the first node matching the XPath under the root. When none matches, the null
        /// cast passes, ParentNode throws, and false is returned.
        /// </summary>
        public static bool DeleteNode(XmlDocument project, string node)
        {
            try
            {
                XmlElement n = (XmlElement)(project.DocumentElement.SelectSingleNode(node)); n.ParentNode.RemoveChild(n);
            }

            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a VelParam element from the shared iHFlowSys.Param. Three- and two-part values
        /// are joined with commas: AreaCoff 1, 2, 3 becomes "1,2,3", and StartCell 2 with EndCell
        /// 10 becomes "2,10". ReadProjectFile and GetParamConfig split them on ',' in the same
        /// order. Returns null if building fails.
        /// </summary>
        public XmlNode CreateConfigInfo(XmlDocument project)
        {
            XmlNode velParamStruct = null;
            try
            {
                velParamStruct = project.CreateElement("VelParam");

                XmlNode areaCoff = project.CreateElement("AreaCoff");
                areaCoff.InnerText = iHFlowSys.Param.AreaCoff1.ToString() + "," + iHFlowSys.Param.AreaCoff2.ToString() + "," + iHFlowSys.Param.AreaCoff3.ToString();
                velParamStruct.AppendChild(areaCoff);

                XmlNode zADCP = project.CreateElement("ZADCP");
                zADCP.InnerText = iHFlowSys.Param.ZADCP.ToString();
                velParamStruct.AppendChild(zADCP);

                XmlNode iBank = project.CreateElement("Ibank");
                iBank.InnerText = iHFlowSys.Param.Ibank.ToString();
                velParamStruct.AppendChild(iBank);

                XmlNode velType = project.CreateElement("VelType");
                velType.InnerText = iHFlowSys.Param.VelType.ToString();
                velParamStruct.AppendChild(velType);

                XmlNode coeff = project.CreateElement("Coeff");
                coeff.InnerText = iHFlowSys.Param.Coeff1.ToString() + "," + iHFlowSys.Param.Coeff2.ToString() + "," + iHFlowSys.Param.Coeff3.ToString();
                velParamStruct.AppendChild(coeff);

                XmlNode startEndCell = project.CreateElement("StartEndCell");
                startEndCell.InnerText = iHFlowSys.Param.StartCell.ToString() + "," + iHFlowSys.Param.EndCell.ToString();
                velParamStruct.AppendChild( startEndCell);

                XmlNode levelType = project.CreateElement("LevelType");
                levelType.InnerText = iHFlowSys.Param.LevelType.ToString();
                velParamStruct.AppendChild(levelType);

                XmlNode averageInterval = project.CreateElement("AverageInterval");
                averageInterval.InnerText = iHFlowSys.Param.AverageInterval.ToString();
                velParamStruct.AppendChild(averageInterval);
            }
            catch
            {
                return null;
            }
            return velParamStruct;

        }
        /// <summary>
        /// Sets the text of the first node at an XPath relative to the root, replacing its
        /// children; only the in-memory document changes. A missing node gives false and is not
        /// created.
        /// </summary>
        public bool ModifyNodeInfo(string nodes, string text)
        {
            try
            {
                XmlNode node = m_Project.DocumentElement.SelectSingleNode(nodes);
                node.InnerText = text;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes m_Project to the given path; any exception becomes false.
        /// </summary>
        public bool SaveProject(string path)
        {
            try
            {
                m_Project.Save(path);
                return true;
            }

            catch
            {

                return false;
            }

        }

        /// <summary>
        /// Copies the current custom commands, velocity parameters and serial settings into the
        /// root-level nodes, then saves to path. Only the root VelParam is updated; the per-line
        /// VelParam copies under Lines keep their values. ModifyNodeInfo results are ignored, so
        /// true is returned whatever happened to each update or to the save. Exceptions from
        /// reading the shared state are not caught here.
        /// </summary>
        public bool SaveParam(string path)
        {
            string val;

            // Joined with ';', the separator ReadProjectFile uses outside its conversion branch.
            val = string.Join(";", FCollector.DataStruct.IFlowSys.SendCMD.CustomCMD);
            ModifyNodeInfo($"CMDInfo/CustomCMD", val);

            val = iHFlowSys.Param.AreaCoff1 + "," + iHFlowSys.Param.AreaCoff2 + "," + iHFlowSys.Param.AreaCoff3;
            ModifyNodeInfo($"VelParam/AreaCoff", val);
            val = iHFlowSys.Param.ZADCP.ToString();
            ModifyNodeInfo($"VelParam/ZADCP", val);

            val = iHFlowSys.Param.Ibank.ToString();
            ModifyNodeInfo($"VelParam/Ibank", val);

            val = iHFlowSys.Param.VelType.ToString();
            ModifyNodeInfo($"VelParam/VelType", val);

            val = iHFlowSys.Param.Coeff1 + "," + iHFlowSys.Param.Coeff2 + "," + iHFlowSys.Param.Coeff3;
            ModifyNodeInfo($"VelParam/Coeff", val);

            val = iHFlowSys.Param.StartCell + "," + iHFlowSys.Param.EndCell;
            ModifyNodeInfo($"VelParam/StartEndCell", val);

            val = iHFlowSys.Param.LevelType.ToString();
            ModifyNodeInfo($"VelParam/LevelType", val);

            val = iHFlowSys.Param.AverageInterval.ToString();
            ModifyNodeInfo($"VelParam/AverageInterval", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.DeviceType.ToString();
            ModifyNodeInfo($"DeviceInfo/DeviceType", val);

            // SoftParam is not among the sections CreateProjectFile builds, so on such a file this
            // update returns false and nothing is stored.
            val = FCollector.DataStruct.IFlowSys.SerialNum;
            ModifyNodeInfo($"SoftParam/Serialnum", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.PortName;
            ModifyNodeInfo($"DeviceInfo/PortName", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.BaudRate.ToString();
            ModifyNodeInfo($"DeviceInfo/BaudRate", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.Settings.DataBits.ToString();
            ModifyNodeInfo($"DeviceInfo/DataBits", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.Settings.StopBits.ToString();
            ModifyNodeInfo($"DeviceInfo/StopBits", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.Settings.Parity.ToString();
            ModifyNodeInfo($"DeviceInfo/Parity", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.Settings.DtrEnable.ToString();
            ModifyNodeInfo($"DeviceInfo/DtrEnable", val);

            val = FCollector.DataStruct.IFlowSys.IFowTask.iFlowDevice.Settings.RtsEnable.ToString();
            ModifyNodeInfo($"DeviceInfo/RtsEnable", val);

            SaveProject(path);
            return true;
        }
        /// <summary>
        /// Loads XmlPath, uses projectpath only to prefix the dictionary keys, writes the root
        /// settings into the shared state and rebuilds lines from each Line entry. Values are
        /// assigned as they are parsed, so a failure partway leaves earlier fields updated and
        /// returns false.
        /// </summary>
        public bool ReadProjectFile(string projectpath, ref Dictionary<string, iHDataProcess.VelParam> lines)
        {

            try
            {
                //读取测站文件
                //读取配置与仪器参数信息
                m_Project.Load(XmlPath);
                // The null-conditional sends a missing Headers/Lines node to the else branch. On
                // "true", CustomCMD is stored comma-separated, so it is split on ','. It is then
                // rewritten with ';', the flag node is overwritten with the project name and the
                // file is saved, so the next load takes the ';' branch.
                if (m_Project.DocumentElement.SelectSingleNode("Headers/Lines")?.InnerText == "true")
                {
                    FCollector.DataStruct.IFlowSys.SendCMD.CustomCMD = m_Project.DocumentElement.SelectSingleNode($"CMDInfo/CustomCMD").InnerText.Split(',');
                    ModifyNodeInfo("Headers/Lines", iHFlowSys.ProjectName);
                    ModifyNodeInfo("CMDInfo/CustomCMD", string.Join(";", FCollector.DataStruct.IFlowSys.SendCMD.CustomCMD));
                    SaveProject(XmlPath);
                }
                else
                {
                    // An empty CustomCMD gives a one-element array holding an empty string.
                    FCollector.DataStruct.IFlowSys.SendCMD.CustomCMD = m_Project.DocumentElement.SelectSingleNode($"CMDInfo/CustomCMD").InnerText.Split(';');
                }
                // AreaCoff and Coeff need at least three comma-separated parts and StartEndCell
                // two; fewer throw IndexOutOfRangeException and the method returns false, while
                // extra parts are ignored.
                string[] values = m_Project.DocumentElement.SelectSingleNode("VelParam/AreaCoff").InnerText.Split(',');
                iHFlowSys.Param.AreaCoff1 = float.Parse(values[0]);
                iHFlowSys.Param.AreaCoff2 = float.Parse(values[1]);
                iHFlowSys.Param.AreaCoff3 = float.Parse(values[2]);
                values = m_Project.DocumentElement.SelectSingleNode("VelParam/Coeff").InnerText.Split(',');
                iHFlowSys.Param.Coeff1 = float.Parse(values[0]);
                iHFlowSys.Param.Coeff2 = float.Parse(values[1]);
                iHFlowSys.Param.Coeff3 = float.Parse(values[2]);


                iHFlowSys.Param.ZADCP = float.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/ZADCP").InnerText);
                iHFlowSys.Param.Ibank = int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/Ibank").InnerText);
 
        
                iHFlowSys.Param.VelType = int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/VelType").InnerText);

                values = m_Project.DocumentElement.SelectSingleNode("VelParam/StartEndCell").InnerText.Split(',');
                iHFlowSys.Param.StartCell = int.Parse(values[0]);
                iHFlowSys.Param.EndCell = int.Parse(values[1]);

 

                // A missing LevelType defaults to 0 and a missing AverageInterval to 1. A present
                // element's InnerText is never null, so an empty one still reaches int.Parse and
                // fails.
                iHFlowSys.Param.LevelType = (m_Project.DocumentElement.SelectSingleNode("VelParam/LevelType")?.InnerText == null)?0: int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/LevelType")?.InnerText);


                iHFlowSys.Param.AverageInterval = (m_Project.DocumentElement.SelectSingleNode("VelParam/AverageInterval")?.InnerText == null) ? 1 : int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/AverageInterval")?.InnerText);

                //获取平均周期
                string recive = FCollector.DataStruct.IFlowSys.SendCMD.CustomCMD.Where(t => t.Contains("CX"))
                    .FirstOrDefault();

                // Uses the first command containing "CX", split on ':' and ' '; fields 1 to 3 are
                // taken as hours, minutes and seconds, so "CX 00:05:30" gives 0*3600 + 5*60 + 30 =
                // 330. Fewer than four fields, or non-numeric parts, throw and make the method
                // return false.
                if (!(string.IsNullOrEmpty(recive) == true))
                {
                    string[] fields = recive.Split(':', ' ');
                    float interval = int.Parse(fields[1]) * 3600 + int.Parse(fields[2]) * 60 + float.Parse(fields[3]);
                    iHFlowSys.Param.DataGroupInterval = interval;
                }
                else
                {
                    // With no CX command, the interval falls back to 1.
                    iHFlowSys.Param.DataGroupInterval = 1f;
                }
                var xmlNode = m_Project.DocumentElement.SelectSingleNode($"Lines").SelectNodes("Line");
                // The caller's dictionary is replaced only after the root values parsed; if a
                // later Line fails, the caller keeps this new, partly filled dictionary.
                lines = new Dictionary<string, iHDataProcess.VelParam>();
                iHDataProcess.VelParam velparam1 = new iHDataProcess.VelParam(true);
                foreach (XmlNode node in xmlNode)
                {
                    // The key is projectpath, a backslash, the line Name and ".ihllx", e.g.
                    // D:\proj with L1 gives D:\proj\L1.ihllx.
                    string key = projectpath + @"\" + node.SelectSingleNode("Name").InnerText + ".ihllx";

                    values = node.SelectSingleNode("VelParam/AreaCoff").InnerText.Split(',');
                    velparam1.AreaCoff1 = float.Parse(values[0]);
                    velparam1.AreaCoff2 = float.Parse(values[1]);
                    velparam1.AreaCoff3 = float.Parse(values[2]);

                    velparam1.ZADCP = float.Parse(node.SelectSingleNode("VelParam/ZADCP").InnerText);
                    velparam1.Ibank = int.Parse(node.SelectSingleNode("VelParam/Ibank").InnerText);
                    velparam1.VelType = int.Parse(node.SelectSingleNode("VelParam/VelType").InnerText);

                    values = node.SelectSingleNode("VelParam/Coeff").InnerText.Split(',');
                    velparam1.Coeff1 = float.Parse(values[0]);
                    velparam1.Coeff2 = float.Parse(values[1]);
                    velparam1.Coeff3 = float.Parse(values[2]);

                    values = node.SelectSingleNode("VelParam/StartEndCell").InnerText.Split(',');
                    velparam1.StartCell = int.Parse(values[0]);
                    velparam1.EndCell = int.Parse(values[1]);

                    velparam1.LevelType = (node.SelectSingleNode("VelParam/LevelType")?.InnerText == null) ? 0 : int.Parse(node.SelectSingleNode("VelParam/LevelType")?.InnerText);

                    velparam1.AverageInterval = (node.SelectSingleNode("VelParam/AverageInterval")?.InnerText == null) ? 1 : int.Parse(node.SelectSingleNode("VelParam/AverageInterval")?.InnerText);
                 
                    // Two lines with the same Name give the same key, so Add throws and the read
                    // returns false.
                    lines.Add(key, velparam1);
                }
                return true;
            }

            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the text of the first element with the given tag at any depth below node, or an
        /// empty string when there is none or the lookup fails.
        /// </summary>
        private string GetTextFromNode(XmlElement node, string name)
        {
            string result;
            try
            {
                string content = "";
                if (node.GetElementsByTagName(name).Count > 0)
                {
                    content = node.GetElementsByTagName(name)[0].InnerText;
                }
                result = string.IsNullOrEmpty(content) ? "" : content;
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }
        /// <summary>
        /// Reloads XmlPath, discarding unsaved in-memory edits, and fills param from the root
        /// VelParam. ZADCP is stored into param.WaterLevel, and AreaCoff is not read. Fields are
        /// set one by one, so a parse failure returns false with earlier fields already changed.
        /// </summary>
        public bool GetParamConfig(ref iHDataProcess.VelParam param)
        {

            try
            {
                m_Project.Load(XmlPath);

                param.WaterLevel = float.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/ZADCP").InnerText);

                param.Ibank = int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/Ibank").InnerText);

                param.VelType = int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/VelType").InnerText);

                var txt = m_Project.DocumentElement.SelectSingleNode("VelParam/Coeff").InnerText;
                string[] value = txt.Split(',');

                param.Coeff1 = float.Parse(value[0]);
                param.Coeff2 = float.Parse(value[1]);
                param.Coeff3 = float.Parse(value[2]);

                txt = m_Project.DocumentElement.SelectSingleNode("VelParam/StartEndCell").InnerText;
                value = txt.Split(',');
                param.StartCell = int.Parse(value[0]);
                param.EndCell = int.Parse(value[1]);
                param.LevelType = (m_Project.DocumentElement.SelectSingleNode("VelParam/LevelType")?.InnerText == null) ? 0 : int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/LevelType")?.InnerText);

                param.AverageInterval = (m_Project.DocumentElement.SelectSingleNode("VelParam/AverageInterval")?.InnerText == null) ? 1 : int.Parse(m_Project.DocumentElement.SelectSingleNode("VelParam/AverageInterval")?.InnerText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
