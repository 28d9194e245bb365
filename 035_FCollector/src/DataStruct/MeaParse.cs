/*
 * Reads an XML measurement file into a MeaStruct by loading the document, taking the first "site"
 * element for site details and each "transect" element for one transect record. For each transect,
 * the first "section" element's screen, system, sidestreams, channel and intensity elements are
 * read as raw strings into config objects stored on the shared IFlowSys.IFowTask. Those strings
 * are then converted into a ParaSet of integer codes and numbers. Site details are also written
 * into IFlowSys.IFowTask.measureSiteInfo, and that member is what gets returned, so each parse
 * overwrites this shared state. Tag lookups go through GetTextFromNode, which gives an empty
 * string for a missing tag, and the string-to-code helpers compare against localized resource
 * strings and fall back to a default code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace FCollector.DataStruct
{
    public class MeaParse
    {
        #region GlobalVariable
        /// <summary>
        /// Starts empty and is assigned only after a successful load, so it holds the path of the
        /// last file that loaded.
        /// </summary>
        string m_FilePath;
        /// <summary>
        /// Replaced by a new document on every LoadMeaFile call; GetMeaParse reads its root after
        /// loading.
        /// </summary>
        XmlDocument m_MEAFile;
        /// <summary>
        /// Target for the FileName and FilePath values read by GetSaveConfig.
        /// </summary>
        FSurveyLine obj;
        #endregion

        #region Construct
        public MeaParse()
        {
            m_FilePath = string.Empty;
        }
        #endregion

        #region Public
        /*****************************************************************
        * Parse
        *****************************************************************/
        public bool LoadMeaFile(string path)
        {
            // Any exception from Load, such as a missing file or malformed XML, is printed to the
            // console and reported as false instead of being thrown; m_FilePath keeps its earlier
            // value in that case.
            try
            {
                m_MEAFile = new XmlDocument();
                m_MEAFile.Load(path);
                m_FilePath = path;
                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public MeaStruct GetMeaParse(string meaPath)
        {
            MeaStruct mea = new MeaStruct();
            // A failed load returns the freshly constructed MeaStruct with no FileName, site info
            // or transects assigned here.
            if (!LoadMeaFile(meaPath))
            {
                return mea;
            }
            mea.FileName = meaPath;
          
            // GetElementsByTagName searches all descendants of the root, so the first "site" and
            // every "transect" are taken wherever they sit in the tree; with no "site" element the
            // indexer yields null and GetSiteInfoParse throws.
            XmlElement root = m_MEAFile.DocumentElement;
            mea.siteinfo = GetSiteInfoParse(root.GetElementsByTagName("site")[0]);
            mea.transect = GetTransectsParse(root.GetElementsByTagName("transect"));
            return mea;
        }
        #endregion

        #region Private

        /// <summary>
        /// Results keep document order, and no transect elements give an empty list; the capacity
        /// is preset to the node count.
        /// </summary>
        private List<MEATransect> GetTransectsParse(XmlNodeList transectnodes)
        {
            int size = transectnodes.Count;
            List<MEATransect> trnsecitems = new List<MEATransect>(size);
            for (int i = 0; i < size; i++)
            {
                trnsecitems.Add(GetSingleTransect(transectnodes[i], i));
            }
            return trnsecitems;
        }

        private MEATransect GetSingleTransect(XmlNode transectnode, int indexOfxml)
        {
            MEATransect trans = new MEATransect();
            XmlElement element = (XmlElement)transectnode;
            // The display index is one-based and the XML index zero-based, so the third transect
            // (i = 2) gets indexArt "3" and indexOfXml "2".
            trans.indexArt = (indexOfxml + 1).ToString();
            trans.indexOfXml = indexOfxml.ToString();
            // Attributes[1] is the second attribute by position, so attribute order in the file
            // decides what lands here; an element with fewer than two attributes yields null and
            // this line throws.
            trans.checkedArt = element.Attributes[1].InnerText;
            // Only the bare file name is kept, so a name of "data/run01.pd0" becomes "run01"; an
            // empty or missing name gives an empty string.
            trans.FileName = Path.GetFileNameWithoutExtension(GetTextFromNode(element, "name"));
            // Only the first "section" inside this transect supplies the configuration.
            trans.MEAConfigPara = GetConfigParam(element.GetElementsByTagName("section")[0]);
            return trans;
        }

        private MeasureSiteInfo GetSiteInfoParse(XmlNode siteinfonode)
        {
            XmlElement eleSiteInfo = (XmlElement)siteinfonode;
            // Values go straight into the shared task's site info, so a later parse overwrites
            // them and every result returned from here reflects that same member.
            IFlowSys.IFowTask.measureSiteInfo.SiteName = GetTextFromNode(eleSiteInfo, "name");
            IFlowSys.IFowTask.measureSiteInfo.City = GetTextFromNode(eleSiteInfo, "city");
            IFlowSys.IFowTask.measureSiteInfo.MeasureParty = GetTextFromNode(eleSiteInfo, "operator");
            IFlowSys.IFowTask.measureSiteInfo.MeasureNum = GetTextFromNode(eleSiteInfo, "CrewNumber");
            IFlowSys.IFowTask.measureSiteInfo.MeasureLocation = GetTextFromNode(eleSiteInfo, "location");
            // These fields have no source tag in the file and are set to empty strings.
            IFlowSys.IFowTask.measureSiteInfo.WaterSystem = "";
            IFlowSys.IFowTask.measureSiteInfo.SiteNumber = GetTextFromNode(eleSiteInfo, "SiteNumber");
            IFlowSys.IFowTask.measureSiteInfo.MeasureUnit = GetTextFromNode(eleSiteInfo, "operator");
            IFlowSys.IFowTask.measureSiteInfo.Conty = GetTextFromNode(eleSiteInfo, "county");
            IFlowSys.IFowTask.measureSiteInfo.AffiliationUnit = "";
            IFlowSys.IFowTask.measureSiteInfo.Note = "";
            IFlowSys.IFowTask.measureSiteInfo.StaffNum = GetTextFromNode(eleSiteInfo, "file_number");
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = GetTextFromNode(eleSiteInfo, "date");
            IFlowSys.IFowTask.measureSiteInfo.RiverName = "";
            IFlowSys.IFowTask.measureSiteInfo.BoatNum = GetTextFromNode(eleSiteInfo, "boatname");
            IFlowSys.IFowTask.measureSiteInfo.InstallationMethod = GetTextFromNode(eleSiteInfo, "streaminstallation");
            IFlowSys.IFowTask.measureSiteInfo.Province = GetTextFromNode(eleSiteInfo, "province");
            IFlowSys.IFowTask.measureSiteInfo.Country = "";
            return IFlowSys.IFowTask.measureSiteInfo;
        }

        /// <summary>
        /// 根据XML文件夹中的信息获取配置文件
        /// </summary>
        /// <param name="paraentnode">配置信息父节点</param>
        /// <returns>配置参数</returns>
        private ParaSet GetConfigParam(XmlNode paraentnode)
        {
            ParaSet ps = new ParaSet(true);
            XmlElement parentel = (XmlElement)paraentnode;


            // The raw configs are stored on the shared task before conversion, so each transect
            // replaces the previous ones and after GetMeaParse the task holds the last transect's
            // settings.
            IFlowSys.IFowTask.meaScreenConfig = GetScreenConfig(parentel.GetElementsByTagName("screen")[0]);
            IFlowSys.IFowTask.meaSystemConfig = GetSystemConfig(parentel.GetElementsByTagName("system")[0]);
            IFlowSys.IFowTask.meaShoreSideConfig = GetEdgeConfig(parentel.GetElementsByTagName("sidestreams")[0]);
            IFlowSys.IFowTask.meaFlowConfig = GetFlowConfig(parentel.GetElementsByTagName("channel")[0]);
            IFlowSys.IFowTask.meaIntensity = GetIntensityConfig(parentel.GetElementsByTagName("intensity")[0]);

            // The conversions below read back from IFlowSys.IFowTask, so they depend on the five
            // assignments above having run first.
            ps.Topmethod = GetTopMethod(IFlowSys.IFowTask.meaFlowConfig.TopMethod);
            ps.Btmmethod = GetBtmMethod(IFlowSys.IFowTask.meaFlowConfig.BtmMethod);
            // Int32.Parse has no empty check, so an empty or missing ex_cells, exx_cells,
            // edge_ens, area or start_edge value throws a FormatException, unlike the fields
            // further down that map "" to 0.
            ps.Deltopcell = Int32.Parse(IFlowSys.IFowTask.meaFlowConfig.TopDelNum);
            ps.Delbtmcell = Int32.Parse(IFlowSys.IFowTask.meaFlowConfig.BtmDelNum);
            ps.Badline = StringToBadline(IFlowSys.IFowTask.meaScreenConfig.BottomLineType);
            ps.Sidenum = Int32.Parse(IFlowSys.IFowTask.meaShoreSideConfig.SidePingNumbers);
            ps.Sectarea = Int32.Parse(IFlowSys.IFowTask.meaFlowConfig.SectArea);
            ps.Boatthree = StringToThree(IFlowSys.IFowTask.meaScreenConfig.Bottom3Beams);
            ps.Waterthree = StringToThree(IFlowSys.IFowTask.meaScreenConfig.Water3Beams);
            ps.Leftstart = Int32.Parse(IFlowSys.IFowTask.meaShoreSideConfig.StartSide);
            ps.Weighdepth = StringToWeighDepth(IFlowSys.IFowTask.meaScreenConfig.WeighDepth);
            ps.Depthfilter = StringToDepthFliter(IFlowSys.IFowTask.meaScreenConfig.DepthFliter);
            ps.Btmfltrdep = StringToBtmFltrDep(IFlowSys.IFowTask.meaScreenConfig.BtmFltrDep);
            // The ReferType result is stored as its integer value.
            ps.Reference = (int)GetReference(IFlowSys.IFowTask.meaSystemConfig.Reference);
            ps.Gpsmethod = StringToGPSMethod(IFlowSys.IFowTask.meaSystemConfig.GPSMethod);
            // These numbers are read with the invariant culture, so "." decimals parse the same
            // on every system.
            ps.Dadcp = Convert.ToSingle(IFlowSys.IFowTask.meaSystemConfig.ADCPDepth, CultureInfo.InvariantCulture);
            // An empty offrad gives 0; otherwise the text is parsed, so "12.5" becomes 12.5f.
            ps.Angle = IFlowSys.IFowTask.meaFlowConfig.ProjAngel == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaFlowConfig.ProjAngel, CultureInfo.InvariantCulture);
            // Index 0 holds the left bank and index 1 the right; float.Parse throws on an empty
            // distance, and the type values below throw the same way through Convert.ToSingle.
            ps.Dist[0] = float.Parse(IFlowSys.IFowTask.meaShoreSideConfig.LeftDistance, CultureInfo.InvariantCulture);
            ps.Dist[1] = float.Parse(IFlowSys.IFowTask.meaShoreSideConfig.RightDistance, CultureInfo.InvariantCulture);
            ps.Alpha[0] = Convert.ToSingle(IFlowSys.IFowTask.meaShoreSideConfig.LeftType, CultureInfo.InvariantCulture);
            ps.Alpha[1] = Convert.ToSingle(IFlowSys.IFowTask.meaShoreSideConfig.RightType, CultureInfo.InvariantCulture);

            // Each of these five screen thresholds becomes 0 when its tag is missing or empty.
            ps.Boaterror = IFlowSys.IFowTask.meaScreenConfig.BottomError == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaScreenConfig.BottomError, CultureInfo.InvariantCulture);
            ps.Watererror = IFlowSys.IFowTask.meaScreenConfig.WaterError == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaScreenConfig.WaterError, CultureInfo.InvariantCulture);
            ps.Boatup = IFlowSys.IFowTask.meaScreenConfig.BottomUp == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaScreenConfig.BottomUp, CultureInfo.InvariantCulture);
            ps.Waterup = IFlowSys.IFowTask.meaScreenConfig.WaterUp == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaScreenConfig.WaterUp, CultureInfo.InvariantCulture);
            ps.Fishstr = IFlowSys.IFowTask.meaScreenConfig.FishStr == "" ? 0f : Convert.ToSingle(IFlowSys.IFowTask.meaScreenConfig.FishStr, CultureInfo.InvariantCulture);

            // The exp and exp1 texts become the top and bottom coefficients as doubles, with 0 for
            // empty.
            ps.CoeffTop = IFlowSys.IFowTask.meaFlowConfig.PowerTop == "" ? 0d : Convert.ToDouble(IFlowSys.IFowTask.meaFlowConfig.PowerTop, CultureInfo.InvariantCulture);
            ps.CoeffBtm = IFlowSys.IFowTask.meaFlowConfig.PowerBtm == "" ? 0d : Convert.ToDouble(IFlowSys.IFowTask.meaFlowConfig.PowerBtm, CultureInfo.InvariantCulture);

            // This conversion uses the current culture and throws on an empty extern_headsrc,
            // because GetTextFromNode returns "" rather than null.
            ps.ExternalFlag = Convert.ToInt32(IFlowSys.IFowTask.meaSystemConfig.ExterHeading);
            return ps;
        }

        /// <summary>
        /// 字符串转换成浪岸线类型
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>浪岸线类型</returns>
        public static int StringToBadline(string str)
        {
            // Matching is exact and case-sensitive against localized resource text, so any other
            // value, including empty, gives 2.
            if (str == FCollector.Properties.Resources.strBottomDepth)
            {
                return 0;
            }
            else if (str == FCollector.Properties.Resources.strRiverDepth)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        /// <summary>
        /// 字符串是否为三点解算方式
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>是否为三点解算方式</returns>
        public static int StringToThree(string str)
        {
            // Only an exact match of the 4-beam solution text returns 0; anything else, including
            // empty, returns 1.
            if (str == FCollector.Properties.Resources.str4BeamSolution)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 字符串获取参考层类型
        /// </summary>
        /// <param name="type">参考层类型的字符串</param>
        /// <returns>参考层类型</returns>
        private ReferType GetReference(string type)
        {
            // Bottom is both the match for the localized bottom text and the fallback, so an empty
            // or unknown rcall_code selects Bottom; "GGA", "VTG" and "None" are compared as
            // literal text.
            if (type == FCollector.Properties.Resources.strBottom)
            {
                return ReferType.Bottom;
            }
            else if (type == "GGA")
            {
                return ReferType.GGA;
            }
            else if (type == "VTG")
            {
                return ReferType.VTG;
            }
            else if (type == "None")
            {
                return ReferType.None;
            }
            else
            {
                return ReferType.Bottom;
            }
        }
        /// <summary>
        /// 验证表顶部分布公式
        /// </summary>
        /// <param name="method">字符串</param>
        /// <returns></returns>
        private int GetTopMethod(string method)
        {
            // Codes are 0 for power, 1 for three-point slope and 2 for constant, and unmatched
            // text also falls back to 0.
            if (method == FCollector.Properties.Resources.strPower)
            {
                return 0;
            }
            else if (method == FCollector.Properties.Resources.str3ptSlope)
            {
                return 1;
            }
            else if (method == FCollector.Properties.Resources.strConstant)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取底部分布公式
        /// </summary>
        /// <param name="method">字符串</param>
        /// <returns></returns>
        private int GetBtmMethod(string method)
        {
            // Codes are 0 for power and 1 for no-slip, with 0 also the fallback.
            if (method == FCollector.Properties.Resources.strPower)
            {
                return 0;
            }
            else if (method == FCollector.Properties.Resources.strNoSlip)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 字符串转换深度过滤类型
        /// </summary>
        /// <param name="str">要取得字符串</param>
        /// <returns>深度过滤类型</returns>
        private int StringToDepthFliter(string str)
        {
            // Returns 1 only on an exact match of the screen-depth text; everything else is 0.
            if (str == FCollector.Properties.Resources.strScreenDepth)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 字符串转换成水深值是否修正
        /// </summary>
        /// <param name="str">要取得字符串</param>
        /// <returns>水深值是否修正</returns>
        public static int StringToWeighDepth(string str)
        {
            // Returns 1 only for the weighted-depth text, otherwise 0.
            if (str == FCollector.Properties.Resources.strWeightedDepth)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 字符串转换成底带轨迹
        /// </summary>
        /// <param name="str">要取得字符串</param>
        /// <returns>底带轨迹</returns>
        public static int StringToBtmFltrDep(string str)
        {
            // Returns 1 only for the screen-bottom-track text, otherwise 0.
            if (str == FCollector.Properties.Resources.strScreenBtmTrack)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 字符串转换成gps的解算方法
        /// </summary>
        /// <param name="str">要取得字符串</param>
        /// <returns>gps方法</returns>
        public static int StringToGPSMethod(string str)
        {
            // Codes start at 1, so the Mercator text returns 2 and any unmatched or empty value
            // returns 3.
            if (str == FCollector.Properties.Resources.strMiddimension)
            {
                return 1;
            }
            else if (str == FCollector.Properties.Resources.strMercator)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }

        /// <summary>
        /// 根据XML节点来获取系统设置
        /// </summary>
        /// <param name="systemnode">系统设置节点</param>
        /// <returns>系统参数设置</returns>
        private MEASystemConfig GetSystemConfig(XmlNode systemnode)
        {
            // Every value stays a raw string here; GetConfigParam does the conversion, and each
            // lookup takes the first matching descendant of the system element.
            MEASystemConfig config = new MEASystemConfig();
            XmlElement el = (XmlElement)systemnode;
            config.ADCPDepth = GetTextFromNode(el, "depth_ref");
            config.Coordinate = GetTextFromNode(el, "coordinate");
            config.Reference = GetTextFromNode(el, "rcall_code");
            config.Salinity = GetTextFromNode(el, "salinity");
            config.SoundVelocity = GetTextFromNode(el, "sound_velocity");
            config.DepthMeter = GetTextFromNode(el, "depth_meter");
            config.DepthOffset = GetTextFromNode(el, "depth_offset");
            config.DepthRatio = GetTextFromNode(el, "depth_ratio");
            config.SoundCorrect = GetTextFromNode(el, "sound_correct");
            config.ExterHeading = GetTextFromNode(el, "extern_headsrc");
            config.CompassOffSet = GetTextFromNode(el, "headcor");
            config.GPSTimeDelay = GetTextFromNode(el, "gpscor");
            config.Declination = GetTextFromNode(el, "declination");
            config.NorthDirect = GetTextFromNode(el, "northref");
            config.GPSMethod = GetTextFromNode(el, "coordinate");
            config.EComFlag = GetTextFromNode(el, "ecom");
            return config;
        }
        /// <summary>
        /// 根据XML节点来获取每岸设置
        /// </summary>
        /// <param name="shoresidenode">每岸设置节点</param>
        /// <returns>每岸设置参数</returns>
        private MEAShoreSideConfig GetEdgeConfig(XmlNode shoresidenode)
        {
            // start_edge and edge_ens are later parsed as integers, while the distances and types
            // are parsed as floats.
            MEAShoreSideConfig con = new MEAShoreSideConfig();
            XmlElement el = (XmlElement)shoresidenode;
            con.StartSide = GetTextFromNode(el, "start_edge");
            con.SidePingNumbers = GetTextFromNode(el, "edge_ens");
            con.LeftDistance = GetTextFromNode(el, "left_dist");
            con.LeftType = GetTextFromNode(el, "left_type");
            con.RightDistance = GetTextFromNode(el, "right_dist");
            con.RightType = GetTextFromNode(el, "right_type");
            return con;
        }
        /// <summary>
        /// 根据XML节点来返回河道流量设置参数
        /// </summary>
        /// <param name="flownode">河道流量设置参数</param>
        /// <returns>河道流量设置参数</returns>
        private MEAFlowConfig GetFlowConfig(XmlNode flownode)
        {
            MEAFlowConfig flow = new MEAFlowConfig();
            XmlElement el = (XmlElement)flownode;
            // The file tag names differ from the field names, so this mapping is the only link
            // between them.
            flow.TopMethod = GetTextFromNode(el, "top_method");
            flow.BtmMethod = GetTextFromNode(el, "bot_method");
            flow.PowerTop = GetTextFromNode(el, "exp");
            flow.PowerBtm = GetTextFromNode(el, "exp1");
            flow.TopDelNum = GetTextFromNode(el, "ex_cells");
            flow.BtmDelNum = GetTextFromNode(el, "exx_cells");
            flow.ProjAngel = GetTextFromNode(el, "offrad");
            flow.SectArea = GetTextFromNode(el, "area");
            return flow;
        }

        /// <summary>
        /// 根据XML节点来截取屏幕信息
        /// </summary>
        /// <param name="screennode">要截取的屏幕节点</param>
        /// <returns>屏幕配置参数</returns>
        private MEAScreenConfig GetScreenConfig(XmlNode screennode)
        {
            // A missing tag leaves its field empty, which GetConfigParam turns into 0 for the five
            // threshold fields but which breaks the enum-style helpers only by falling through to
            // their default codes.
            MEAScreenConfig scre = new MEAScreenConfig();
            XmlElement el = (XmlElement)screennode;
            scre.BottomLineType = GetTextFromNode(el, "warning_limit");
            scre.Bottom3Beams = GetTextFromNode(el, "bt_3beam");
            scre.Water3Beams = GetTextFromNode(el, "bc_3beam");
            scre.DepthFliter = GetTextFromNode(el, "bt_track");
            scre.WeighDepth = GetTextFromNode(el, "weighted_depth");
            scre.BtmFltrDep = GetTextFromNode(el, "btmFltrDep");
            scre.BottomError = GetTextFromNode(el, "reff_err_spd");
            scre.WaterError = GetTextFromNode(el, "ref_too_close");
            scre.BottomUp = GetTextFromNode(el, "ref_too_shallow");
            scre.WaterUp = GetTextFromNode(el, "ref_too_deep");
            scre.FishStr = GetTextFromNode(el, "low_noise");

            return scre;
        }
        private MEAIntensity GetIntensityConfig(XmlNode intensitynode)
        {
            // These four intensity values are stored on the task as raw strings and are not
            // converted into the ParaSet.
            MEAIntensity intensity = new MEAIntensity();
            XmlElement el = (XmlElement)intensitynode;

            intensity.NearZone = GetTextFromNode(el, "NearZone");
            intensity.Intenscale = GetTextFromNode(el, "AmplitudeConvert");
            intensity.Absorbcoeff = GetTextFromNode(el, "AbsorbCoef");
            intensity.Backscatter = GetTextFromNode(el, "BackScatter");

            return intensity;
        }
        /// <summary>
        /// Copies the FileName and FilePath tags found anywhere under the given element onto obj.
        /// </summary>
        private void GetSaveConfig(XmlNode intensitynode)
        {
            XmlElement save = (XmlElement)intensitynode;
            obj.FileName = GetTextFromNode(save, "FileName");
            obj.FilePath = GetTextFromNode(save, "FilePath");
        }
        /// <summary>
        /// Searches all descendants at any depth and uses the first match in document order;
        /// InnerText joins all text beneath it, so an element holding &lt;area&gt;0&lt;/area&gt;
        /// yields "0" and one with no area tag yields "".
        /// </summary>
        private string GetTextFromNode(XmlElement node, string name)
        {
            string nodeText;

            if (node.GetElementsByTagName(name).Count != 0)
                nodeText = node.GetElementsByTagName(name)[0].InnerText;
            else
                nodeText = "";

            // Callers always get string.Empty rather than null, which is why the empty-string
            // checks in GetConfigParam cover missing tags as well as empty ones.
            if (string.IsNullOrEmpty(nodeText))
            {
                return string.Empty;
            }
            return nodeText;
        }
        #endregion
    }
}
