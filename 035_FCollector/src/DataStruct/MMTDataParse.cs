/*
 * Reads a measurement XML file into an MMTStruct holding site information and one MMTTransect per
 * section measure. GetMeaParse loads the document and parses the site block first. It then walks
 * each section, finds its data-file element and its configuration element, and runs the get*
 * readers in a fixed order. Those readers do not return values; they write into the shared
 * IFlowSys.IFowTask state and the IFlowSys command lists. Each transect then takes clones of
 * ParaSet and Offset, so it keeps its own copy while the shared objects hold the last section's
 * values.
 */
using FCollector.Functions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace FCollector.DataStruct
{
    public class MMTDataParse
    {
        /// <summary>
        /// Document from the last LoadMeaFile call; it is replaced even when loading fails, leaving
        /// a new empty document.
        /// </summary>
        private XmlDocument mMTFile;
        /// <summary>
        /// Path of the last file that loaded; it is left unchanged on failure and is used to
        /// resolve relative transect file paths.
        /// </summary>
        private string m_FilePath = string.Empty;

        /// <summary>
        /// Returns an empty MMTStruct with default fields if the file cannot be loaded; exceptions
        /// from the parsing steps are not caught here.
        /// </summary>
        public MMTStruct GetMeaParse(string meaPath)
        {
            var parseResult = new MMTStruct();
            if (this.LoadMeaFile(meaPath))
            {
                XmlElement firstChild = mMTFile.DocumentElement;
                // The XPath is relative to the root, so only SectionMeasure elements under a
                // direct SectionMeasures child match; the tag-name search on the next lines is
                // used only when this result is null.
                XmlNodeList definedNodes = firstChild.SelectNodes("SectionMeasures/SectionMeasure");
                parseResult.FileName = meaPath;
                // Site information is parsed before the transects because it sets
                // ParaSet.Reference, which each transect's cloned ParaSet then carries.
                parseResult.siteinfo = GetSiteInfoParse(firstChild.GetElementsByTagName("SiteInformation")[0]);
                parseResult.transect = GetTransectsParse(definedNodes ?? firstChild.GetElementsByTagName("SectionMeasure"));
            }

            return parseResult;
        }

        /// <summary>
        /// On success both the document and m_FilePath are set; on any exception the message goes
        /// to the console and false is returned.
        /// </summary>
        public bool LoadMeaFile(string path)
        {
            try
            {
                this.mMTFile = new XmlDocument();
                this.mMTFile.Load(path);
                this.m_FilePath = path;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Transect order follows document order, and each transect's position becomes its index
        /// fields.
        /// </summary>
        private List<MMTTransect> GetTransectsParse(XmlNodeList transectnodes)
        {
            var count = transectnodes.Count;
            var result = new List<MMTTransect>(count);
            for (int i = 0; i < count; i++)
            {
                result.Add(GetSingleTransect(transectnodes[i], i));
            }
            return result;
        }

        /// <summary>
        /// Builds one transect; getConfigPara must run before the Offset clone and the EAAngle
        /// read, because getOffSets writes those shared values for this section.
        /// </summary>
        private MMTTransect GetSingleTransect(XmlNode transectnode, int indexOfxml)
        {
            var result = new MMTTransect();
            XmlElement parentNode = (XmlElement)transectnode;

            XmlElement fileNode = this.GetTransectFileNode(parentNode);
            result.FilePath = this.GetTransectFilePath(fileNode);
            result.FileName = Path.GetFileNameWithoutExtension(result.FilePath);
            // Zero-based position in the XML and a one-based display index: the first section
            // gives "0" and "1".
            result.indexOfXml = indexOfxml.ToString();
            result.indexArt = (indexOfxml + 1).ToString();
            // Takes the second attribute of the section element by position, whatever its name.
            result.checkedArt = parentNode.Attributes[1].InnerText;
            result.MMTConfigPara = this.getConfigPara(this.GetCheckedConfigurationNode(parentNode));

            result.MMTGPSOffset = (GPSPositionOffset)IFlowSys.IFowTask.Offset.Clone();
            result.MMTHeadingOffset = IFlowSys.IFowTask.EAAngle;

            return result;
        }

        /// <summary>
        /// Prefers the InnerFileName attribute and falls back to the element text, both trimmed.
        /// Relative paths are joined to the measurement file's folder. For example, a file at
        /// C:\data\a.mmt with the value "t1.PD0" gives C:\data\t1.PD0. A rooted value is returned
        /// as is.
        /// </summary>
        private string GetTransectFilePath(XmlElement fileNode)
        {
            string rawPath;
            string innerFileName = fileNode.GetAttribute("InnerFileName");
            if (!string.IsNullOrWhiteSpace(innerFileName))
                rawPath = innerFileName.Trim();
            else
                rawPath = fileNode.InnerText.Trim();

            if (Path.IsPathRooted(rawPath))
                return rawPath;

            string baseDir = Path.GetDirectoryName(m_FilePath);
            if (string.IsNullOrWhiteSpace(baseDir))
                return rawPath;
            return Path.Combine(baseDir, rawPath);
        }

        /// <summary>
        /// Searches all descendant RiverMeasure elements and returns the first whose XsiType
        /// attribute is MeasureConfiguration. If none match, it returns the first RiverMeasure, or
        /// null when there is none.
        /// </summary>
        private XmlNode GetCheckedConfigurationNode(XmlElement transectNode)
        {
            XmlNodeList nodes = transectNode.GetElementsByTagName("RiverMeasure");
            foreach (XmlElement node in nodes)
            {
                if (node.GetAttribute("XsiType") == "MeasureConfiguration")
                {
                    return node;
                }
            }
            return nodes[0];
        }

        /// <summary>
        /// Returns the first descendant FileName whose XsiType is FileNameTR or FileNamePC0,
        /// otherwise the first FileName element.
        /// </summary>
        private XmlElement GetTransectFileNode(XmlElement transectNode)
        {
            XmlNodeList nodes = transectNode.GetElementsByTagName("FileName");
            foreach (XmlElement node in nodes)
            {
                string currentFileType = node.GetAttribute("XsiType");
                if (currentFileType == "FileNameTR" || currentFileType == "FileNamePC0")
                {
                    return node;
                }
            }
            return (XmlElement)nodes[0];
        }

        /// <summary>
        /// Reads the text of the first descendant with the given tag. A missing element and empty
        /// text both yield the same fixed placeholder string, so callers never receive an empty
        /// string from here.
        /// </summary>
        private string GetTextFromNode(XmlElement node, string name)
        {
            string strData = "";
            if (node.GetElementsByTagName(name).Count != 0)
            {
                strData = node.GetElementsByTagName(name)[0].InnerText;
            }
            if (string.IsNullOrEmpty(strData))
            {
                return "通道自动计算";
            }
            return strData;
        }

        /// <summary>
        /// Fills the shared IFowTask.measureSiteInfo field by field and returns that same member.
        /// BoatNum, MeasureLocation and WaterSystem are always set to empty strings.
        /// </summary>
        private MeasureSiteInfo GetSiteInfoParse(XmlNode siteinfonode)
        {
            XmlElement siteInfoElement = (XmlElement)siteinfonode;

            IFlowSys.IFowTask.measureSiteInfo.SiteNumber = GetTextFromNode(siteInfoElement, "SiteNumber");
            IFlowSys.IFowTask.measureSiteInfo.SiteName = GetTextFromNode(siteInfoElement, "SiteName");
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = GetTextFromNode(siteInfoElement, "SiteDateTime");
            IFlowSys.IFowTask.measureSiteInfo.MeasureNum = GetTextFromNode(siteInfoElement, "SiteDateTime");
            IFlowSys.IFowTask.measureSiteInfo.Note = GetTextFromNode(siteInfoElement, "Note");
            IFlowSys.IFowTask.measureSiteInfo.City = GetTextFromNode(siteInfoElement, "City");
            IFlowSys.IFowTask.measureSiteInfo.Province = GetTextFromNode(siteInfoElement, "Prov");
            IFlowSys.IFowTask.measureSiteInfo.Country = GetTextFromNode(siteInfoElement, "Nation");
            IFlowSys.IFowTask.measureSiteInfo.Conty = GetTextFromNode(siteInfoElement, "Conty");
            IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = GetTextFromNode(siteInfoElement, "Nation");
            IFlowSys.IFowTask.measureSiteInfo.MeasureUnit = GetTextFromNode(siteInfoElement, "Group");
            IFlowSys.IFowTask.measureSiteInfo.MeasureParty = GetTextFromNode(siteInfoElement, "Group");
            IFlowSys.IFowTask.measureSiteInfo.StaffNum = GetTextFromNode(siteInfoElement, "Staff");
            IFlowSys.IFowTask.measureSiteInfo.BoatNum = "";
            IFlowSys.IFowTask.measureSiteInfo.InstallationMethod = GetTextFromNode(siteInfoElement, "ADCPMountingMethod");
            IFlowSys.IFowTask.measureSiteInfo.MeasureLocation = "";
            IFlowSys.IFowTask.measureSiteInfo.WaterSystem = "";
            IFlowSys.IFowTask.measureSiteInfo.RiverName = GetTextFromNode(siteInfoElement, "River");
            IFlowSys.IFowTask.meaSystemConfig.Coordinate = GetTextFromNode(siteInfoElement, "Coordinate");
            string reference = GetTextFromNode(siteInfoElement, "Reference");

            // The raw text is kept in meaSystemConfig.Reference, while the parsed enum goes to
            // ParaSet.Reference as an int and to CurRefer.
            ReferType referType = ParseReference(reference);

            IFlowSys.IFowTask.meaSystemConfig.Reference = reference;
            IFlowSys.IFowTask.ParaSet.Reference = (int)referType;
            IFlowSys.IFowTask.CurRefer = referType;
            return IFlowSys.IFowTask.measureSiteInfo;
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces, so " gga " gives GGA and "vt" gives VTG.
        /// KNOWNCOORD, blank text and any unrecognised text, including the placeholder from
        /// GetTextFromNode, all give Bottom.
        /// </summary>
        private ReferType ParseReference(string referenceText)
        {
            if (string.IsNullOrWhiteSpace(referenceText))
                return ReferType.Bottom;
            string strUpper = referenceText.Trim().ToUpperInvariant();
            if (strUpper == "GGA")
                return ReferType.GGA;
            if (strUpper == "VT")
                return ReferType.VTG;
            if (strUpper == "KNOWNCOORD")
                return ReferType.Bottom;
            if (strUpper == "NONE")
                return ReferType.None;
            return ReferType.Bottom;
        }


        /// <summary>
        /// Each reader writes into IFowTask.ParaSet and related shared state, and the clone
        /// returned afterwards freezes this section's settings. Later sections overwrite the shared
        /// object but not earlier clones.
        /// </summary>
        private ParaSet getConfigPara(XmlNode confignode)
        {
            this.getHeading(confignode);
            this.getOffSets(confignode);
            this.getDisCharge(confignode);
            this.getProcessing(confignode);
            this.getEdgeEstimates(confignode);
            this.getCommands(confignode);
            this.getWizarInfo(confignode);
            return (ParaSet)IFlowSys.IFowTask.ParaSet.Clone();
        }

        private void getHeading(XmlNode node)
        {
            XmlElement configNode = (XmlElement)node;
            // Uses MeasuredAngle under the first AzimuthMeasure, keeping it as text in
            // ExterHeading and as a number in ParaSet.GPSoffset.
            string strHeading = GetTextFromNode((XmlElement)configNode.GetElementsByTagName("AzimuthMeasure")[0], "MeasuredAngle");

            IFlowSys.IFowTask.meaSystemConfig.ExterHeading = strHeading;
            // float.Parse uses the current culture and throws on text that is not a number;
            // nothing in this class catches that exception.
            IFlowSys.IFowTask.ParaSet.GPSoffset = float.Parse(strHeading);
        }

        private void getOffSets(XmlNode node)
        {
            XmlElement configNode = (XmlElement)node;
            // Depth and declination come from the first Compass element, and the antenna offsets
            // from the first Transducer element.
            XmlElement compassNode = (XmlElement)configNode.GetElementsByTagName("Compass")[0];
            XmlElement arnNode = (XmlElement)configNode.GetElementsByTagName("Transducer")[0];

            var adcpDepth = GetTextFromNode(compassNode, "TransducerDepth");
            var adcpCompoffset = GetTextFromNode(compassNode, "Declimation");

            IFlowSys.IFowTask.meaSystemConfig.ADCPDepth = adcpDepth;
            IFlowSys.IFowTask.meaSystemConfig.CompassOffSet = adcpCompoffset;

            IFlowSys.IFowTask.ParaSet.Dadcp = float.Parse(adcpDepth);
            // EAAngle set here is what GetSingleTransect later copies into MMTHeadingOffset.
            IFlowSys.IFowTask.EAAngle = float.Parse(adcpCompoffset);
            // These x and y values end up in the transect's MMTGPSOffset through the Offset clone
            // taken after this runs.
            IFlowSys.IFowTask.Offset.x_offset = float.Parse(GetTextFromNode(arnNode, "AntennaOffsetX"));
            IFlowSys.IFowTask.Offset.y_offset = float.Parse(GetTextFromNode(arnNode, "AntennaOffsetY"));
        }

        private void getDisCharge(XmlNode node)
        {
            XmlElement configNode = (XmlElement)node;
            XmlElement dischaNode = (XmlElement)configNode.GetElementsByTagName("Discharge")[0];
            IFlowSys.IFowTask.ParaSet.Topmethod = int.Parse(GetTextFromNode(dischaNode, "TopMethod"));
            IFlowSys.IFowTask.ParaSet.Btmmethod = int.Parse(GetTextFromNode(dischaNode, "BottomMethod"));
            IFlowSys.IFowTask.ParaSet.CoeffTop = double.Parse(GetTextFromNode(dischaNode, "TopExponent"));
            IFlowSys.IFowTask.ParaSet.CoeffBtm = double.Parse(GetTextFromNode(dischaNode, "BottomExponent"));
            IFlowSys.IFowTask.ParaSet.Deltopcell = int.Parse(GetTextFromNode(dischaNode, "TopCellIndex"));
            IFlowSys.IFowTask.ParaSet.Delbtmcell = int.Parse(GetTextFromNode(dischaNode, "BottomCellIndex"));
            // Alpha slot 0 holds the top error coefficient and slot 1 the left-edge coefficient.
            IFlowSys.IFowTask.ParaSet.Alpha[0] = float.Parse(GetTextFromNode(dischaNode, "TopErrorCoefficient"));
            IFlowSys.IFowTask.ParaSet.Alpha[1] = float.Parse(GetTextFromNode(dischaNode, "LeftEdgeErrorCoefficient"));
            IFlowSys.IFowTask.meaShoreSideConfig.SidePingNumbers = GetTextFromNode(dischaNode, "LeftEdgePingsCount");
            // Parses the string just stored, so the shore-side config text and ParaSet.Sidenum
            // always hold the same ping count.
            IFlowSys.IFowTask.ParaSet.Sidenum = int.Parse(IFlowSys.IFowTask.meaShoreSideConfig.SidePingNumbers);
        }

        private void getProcessing(XmlNode node)
        {
            // Every setting below is looked up among the descendants of the first Wt element,
            // taking the first match for each tag.
            XmlElement processingNode = (XmlElement)((XmlElement)node).GetElementsByTagName("Wt")[0];
            string sWaterThree = GetTextFromNode(processingNode, "UseThreeBeamsAsFallback");
            string sWaterMaxError = GetTextFromNode(processingNode, "MaxErrorVelocity");
            string sWaterMaxref = GetTextFromNode(processingNode, "UseBottomTrack");
            string sWaterUp = GetTextFromNode(processingNode, "VerticalVelocityThreshold");
            string sBoatthree = GetTextFromNode(processingNode, "UseGGA");
            string sBoatMaxError = GetTextFromNode(processingNode, "MinNumPingsPerEnsemble");
            string sBoatUp = GetTextFromNode(processingNode, "UseVTG");
            string sAngle = GetTextFromNode(processingNode, "ProjectAngle");
            string sDepthFlag = GetTextFromNode(processingNode, "Method");
            string sDepthfilter = GetTextFromNode(processingNode, "FilterOut");//深度过滤
            string sDepthWeighted = GetTextFromNode(processingNode, "WaterQFilterOut");
            string sWaterFish = GetTextFromNode(processingNode, "UseFishFilter");
            string sWaterSectarea = GetTextFromNode(processingNode, "SmoothFilter");

            // The projection angle is stored as text in meaFlowConfig and as a float in
            // ParaSet.Angle.
            IFlowSys.IFowTask.meaFlowConfig.ProjAngel = sAngle;

            IFlowSys.IFowTask.ParaSet.Angle = float.Parse(IFlowSys.IFowTask.meaFlowConfig.ProjAngel);
            IFlowSys.IFowTask.ParaSet.DepthFlag = int.Parse(sDepthFlag);
            IFlowSys.IFowTask.ParaSet.Sectarea = int.Parse(sWaterSectarea);
            // Each flag below becomes 1 only for the exact uppercase text TRUE; "true", " TRUE" or
            // a missing element give 0.
            if (sBoatthree == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Boatthree = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Boatthree = 0;
            }
            if (sWaterThree == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Waterthree = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Waterthree = 0;
            }
            if (sDepthfilter == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Depthfilter = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Depthfilter = 0;
            }
            if (sWaterMaxref == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Btmfltrdep = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Btmfltrdep = 0;
            }
            if (sDepthWeighted == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Weighdepth = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Weighdepth = 0;
            }
            // Each numeric field must parse under the current culture, or float.Parse throws.
            IFlowSys.IFowTask.ParaSet.Boaterror = float.Parse(sBoatMaxError);
            IFlowSys.IFowTask.ParaSet.Watererror = float.Parse(sWaterMaxError);
            IFlowSys.IFowTask.ParaSet.Boatup = float.Parse(sBoatUp);
            IFlowSys.IFowTask.ParaSet.Waterup = float.Parse(sWaterUp);
            IFlowSys.IFowTask.ParaSet.Fishstr = float.Parse(sWaterFish);
        }

        private void getEdgeEstimates(XmlNode node)
        {
            XmlElement edgeNode = (XmlElement)node;
            // Dist slot 0 holds the start distance and slot 1 the end distance, both read from the
            // first EdgesSetup element.
            IFlowSys.IFowTask.ParaSet.Dist[0] = float.Parse(GetTextFromNode((XmlElement)edgeNode.GetElementsByTagName("EdgesSetup")[0], "StartDistance"));

            string sLeft = GetTextFromNode((XmlElement)edgeNode.GetElementsByTagName("EdgesSetup")[0], "LeftDistance");
            // Leftstart is set to 0 for any other value, so it never carries over from an earlier
            // section or prior setting.
            if (sLeft == "TRUE")
            {
                IFlowSys.IFowTask.ParaSet.Leftstart = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.Leftstart = 0;
            }
            IFlowSys.IFowTask.ParaSet.Dist[1] = float.Parse(GetTextFromNode((XmlElement)edgeNode.GetElementsByTagName("EdgesSetup")[0], "EndDistance"));
        }

        private void getCommands(XmlNode node)
        {
            // The commands come from the first CommandSetting element: fixed commands from its
            // first FixedCommand child list, and user commands from its first
            // CommandProfileAllCommands list.
            XmlElement commandSettingsElement = (XmlElement)((XmlElement)node).GetElementsByTagName("CommandSetting")[0];
            XmlNode fixedCommandsNode = commandSettingsElement.GetElementsByTagName("FixedCommand")[0];
            // Both shared lists are cleared before refilling, so after a full parse they hold only
            // the last section's commands, each child's text in document order.
            IFlowSys.MMTFixedCommd.Clear();
            foreach (XmlElement item in fixedCommandsNode.ChildNodes)
            {
                IFlowSys.MMTFixedCommd.Add(item.InnerText);
            }
            IFlowSys.MMTUCommd.Clear();
            foreach (XmlElement item in commandSettingsElement.GetElementsByTagName("CommandProfileAllCommands")[0].ChildNodes)
            {
                IFlowSys.MMTUCommd.Add(item.InnerText);
            }
        }

        private void getWizarInfo(XmlNode node)
        {
            XmlElement measuremntModeElement = (XmlElement)((XmlElement)node).GetElementsByTagName("MeasurementMode")[0];

            string externDisccom = GetTextFromNode(measuremntModeElement, "DischargeStopCondition");
            // ExternalFlag is 0 only when the stop condition equals this exact fixed text; any
            // other value, including the placeholder for a missing element, gives 1.
            if (externDisccom != "停止测验")
            {
                IFlowSys.IFowTask.ParaSet.ExternalFlag = 1;
            }
            else
            {
                IFlowSys.IFowTask.ParaSet.ExternalFlag = 0;
            }
            // MRU input is switched off for every parsed section, and GNSS is enabled only when
            // AcBoatspeed is exactly TRUE.
            IFlowSys.IFowTask.MRUEnable = false;
            string externWava = GetTextFromNode(measuremntModeElement, "AcBoatspeed");
            IFlowSys.IFowTask.GNSSEnable = externWava == "TRUE";
        }
    }
}
