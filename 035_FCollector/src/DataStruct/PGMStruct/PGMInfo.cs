/*
 * Builds an in-memory tree for a survey project file: seven top-level section nodes, each with a
 * name and a path, and a fixed set of child nodes whose values start empty and whose attribute
 * dictionaries are seeded with empty-string entries. The constructor creates the sections and then
 * calls InitParams, which sets every child's name, value, attributes and slash-separated nodePath
 * but attaches no child to any section. Callers then attach children with FillBaseProjectInfo,
 * FillDeviceInfo, FillLineInfo and FillVerticalInfo. FillLineInfo renames the single line to
 * line_1 and rewrites its children's paths. FillVerticalInfo builds its path from the line-name
 * child, so whether FillLineInfo ran first decides whether the vertical path carries the line_1
 * prefix.
 */
using System;
using System.Collections.Generic;

namespace FCollector.DataStruct.PGMStruct
{
    /// <summary>
    /// Exposes both the section nodes and every child node as public fields, so callers can set a
    /// child's value and attribute entries directly through its field before attaching it with a
    /// Fill method.
    /// </summary>
    public class PGMInfo
    {
        /// <summary>
        /// 文件头文件
        /// </summary>
        public PGMNode header;
        /// <summary>
        /// 环境信息
        /// </summary>
        public PGMNode envirInfo;
        /// <summary>
        /// 测量信息
        /// </summary>
        public PGMNode surveyInfo;
        /// <summary>
        /// 仪器设备
        /// </summary>
        public PGMNode device;
        /// <summary>
        /// 附加信息
        /// </summary>
        public PGMNode extra;
        /// <summary>
        /// 命令集
        /// </summary>
        public PGMNode commond;
        /// <summary>
        /// 测线
        /// </summary>
        public PGMNode lines;
        #region "物理量子字段"
        //文件头文件
        public SubPGMNode FileName;
        public SubPGMNode Software;//软件版本
        public SubPGMNode Unit;   //基本单位

        //仪器设备
        public SubPGMNode ADCPDev;
        public SubPGMNode GNSSDev;
        public SubPGMNode MRUDev;
        public SubPGMNode SounderDev;

        //项目环境配置信息
        public SubPGMNode Weather;
        public SubPGMNode Wind;
        public SubPGMNode WaterLevel;

        //基础项目信息
        public SubPGMNode Site;
        public SubPGMNode River;
        public SubPGMNode Boat;
        public SubPGMNode Staff;
        public SubPGMNode Organization;
        public SubPGMNode Address;
        public SubPGMNode Description;

        //附加信息
        public SubPGMNode Process;
        public SubPGMNode Newcrc;

        //命令集
        public SubPGMNode CMDList;

        //测线
        public PGMLineNode Line;
        /// <summary>
        /// Child of the line whose path starts as line/name. FillVerticalInfo also reads this path
        /// to build the vertical node's path, so changing it changes where the vertical node is
        /// placed.
        /// </summary>
        public SubPGMNode LineName;

        //设置参数
        public SubPGMNode ShoreParams;
        public SubPGMNode FlowParams;
        public SubPGMNode FlowSetting;
        public SubPGMNode FilterSetting;
        public SubPGMNode ThresholdSetting;
        public SubPGMNode EnvirParams;
        /// <summary>
        /// Element named Z under the line, with no attribute keys. FillLineInfo attaches it last
        /// among the line's children.
        /// </summary>
        public SubPGMNode Z;
        /// <summary>
        /// Not attached by FillLineInfo. Only FillVerticalInfo renames it and appends it to the
        /// line.
        /// </summary>
        public SubPGMNode VerticalParams;
        public SubPGMNode ResultParams;
        #endregion
        /// <summary>
        /// 实例化
        /// </summary>
        public PGMInfo()
        {
            // InitParams assigns names, paths and lists into these section objects, so they are
            // created before it is called.
            header = new PGMNode();
            envirInfo = new PGMNode();
            surveyInfo = new PGMNode();
            device = new PGMNode();
            extra = new PGMNode();
            commond = new PGMNode();
            lines = new PGMNode();
            // Only sets nodes up. No child is in any section list until a Fill method runs, so a
            // fresh instance has empty section lists.
            InitParams();
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParams()
        {
            // Each section's name and nodePath are the same single upper-case segment, and this
            // segment is the root that the children's paths below start with.
            header.name = "HEADER";
            header.nodePath = "HEADER";
            header.subPGMNodes = new List<SubPGMNode>();

            envirInfo.name = "CURRENTENVIRONMENT";
            envirInfo.nodePath = "CURRENTENVIRONMENT";
            envirInfo.subPGMNodes = new List<SubPGMNode>();

            surveyInfo.name = "SURVEY";
            surveyInfo.nodePath = "SURVEY";
            surveyInfo.subPGMNodes = new List<SubPGMNode>();

            extra.name = "EXTRA";
            extra.nodePath = "EXTRA";
            extra.subPGMNodes = new List<SubPGMNode>();

            device.name = "DEVICE";
            device.nodePath = "DEVICE";
            device.subPGMNodes = new List<SubPGMNode>();

            commond.name = "COMMAND";
            commond.nodePath = "COMMAND";
            commond.subPGMNodes = new List<SubPGMNode>();

            lines.name = "LINES";
            lines.nodePath = "LINES";
            // The LINES section gets a lineNodes list rather than subPGMNodes, since FillLineInfo
            // adds a PGMLineNode to it. Its subPGMNodes is not set here.
            lines.lineNodes = new List<PGMLineNode>();

            // Every child follows the same pattern: element name, empty value, an attribute
            // dictionary whose keys are added with empty-string values, and a path of section name
            // plus element name. Keys go in with Dictionary.Add, which throws ArgumentException
            // for a key already present, so filling in a value later has to go through the
            // indexer.
            FileName = new SubPGMNode();
            FileName.name = "filename";
            FileName.value = "";
            FileName.attribute = new Dictionary<string, string>();
            FileName.attribute.Add("elevation", "");
            FileName.nodePath = "HEADER/filename";

            Software = new SubPGMNode();
            Software.name = "software";
            Software.value = "";
            Software.attribute = new Dictionary<string, string>();
            Software.attribute.Add("version", "");
            Software.nodePath = "HEADER/software";

            Unit = new SubPGMNode();
            Unit.name = "unit";
            Unit.value = "";
            Unit.attribute = new Dictionary<string, string>();
            // Children with no attribute keys still get an empty dictionary, so every child has an
            // attribute object to read or add to.
            Unit.nodePath = "HEADER/unit";

            ADCPDev = new SubPGMNode();
            ADCPDev.name = "adcp";
            ADCPDev.value = "";
            ADCPDev.attribute = new Dictionary<string, string>();
            ADCPDev.attribute.Add("sn", "");
            ADCPDev.attribute.Add("installoffset", "");
            ADCPDev.attribute.Add("mtsn", "");
            ADCPDev.nodePath = "DEVICE/adcp";

            GNSSDev = new SubPGMNode();
            GNSSDev.name = "gnss";
            GNSSDev.value = "";
            GNSSDev.attribute = new Dictionary<string, string>();
            GNSSDev.attribute.Add("sn", "");
            GNSSDev.nodePath = "DEVICE/gnss";

            MRUDev = new SubPGMNode();
            MRUDev.name = "mru";
            MRUDev.value = "";
            MRUDev.attribute = new Dictionary<string, string>();
            MRUDev.attribute.Add("sn", "");
            MRUDev.nodePath = "DEVICE/mru";


            SounderDev = new SubPGMNode();
            SounderDev.name = "sounder";
            SounderDev.value = "";
            SounderDev.attribute = new Dictionary<string, string>();
            SounderDev.attribute.Add("sn", "");
            SounderDev.attribute.Add("installoffset", "");
            SounderDev.nodePath = "DEVICE/sounder";

            Weather = new SubPGMNode();
            // The Weather field holds the temperature element, so its name and path use
            // temperature rather than the field name. Staff and Address below follow the same
            // scheme with captain and location.
            Weather.name = "temperature";
            Weather.value = "";
            Weather.attribute = new Dictionary<string, string>();
            Weather.attribute.Add("unit", "");
            Weather.nodePath = "CURRENTENVIRONMENT/temperature";

            Wind = new SubPGMNode();
            Wind.name = "wind";
            Wind.value = "";
            Wind.attribute = new Dictionary<string, string>();
            Wind.attribute.Add("direction", "");
            Wind.attribute.Add("speed", "");
            Wind.nodePath = "CURRENTENVIRONMENT/wind";

            WaterLevel = new SubPGMNode();
            WaterLevel.name = "waterlevel";
            WaterLevel.value = "";
            WaterLevel.attribute = new Dictionary<string, string>();
            WaterLevel.nodePath = "CURRENTENVIRONMENT/waterlevel";

            Site = new SubPGMNode();
            Site.name = "site";
            Site.value = "";
            Site.attribute = new Dictionary<string, string>();
            Site.attribute.Add("name", "");
            Site.attribute.Add("latitude", "");
            Site.attribute.Add("longitude", "");
            Site.nodePath = "SURVEY/site";

            River = new SubPGMNode();
            River.name = "river";
            River.value = "";
            River.attribute = new Dictionary<string, string>();
            River.attribute.Add("name", "");
            River.nodePath = "SURVEY/river";

            Boat = new SubPGMNode();
            Boat.name = "boat";
            Boat.value = "";
            Boat.attribute = new Dictionary<string, string>();
            Boat.attribute.Add("name", "");
            Boat.nodePath = "SURVEY/boat";

            Staff = new SubPGMNode();
            Staff.name = "captain";
            Staff.value = "";
            Staff.attribute = new Dictionary<string, string>();
            Staff.nodePath = "SURVEY/captain";

            Organization = new SubPGMNode();
            Organization.name = "organization";
            Organization.value = "";
            Organization.attribute = new Dictionary<string, string>();
            Organization.nodePath = "SURVEY/organization";

            Address = new SubPGMNode();
            Address.name = "location";
            Address.value = "";
            Address.attribute = new Dictionary<string, string>();
            Address.nodePath = "SURVEY/location";

            Description = new SubPGMNode();
            Description.name = "description";
            Description.value = "";
            Description.attribute = new Dictionary<string, string>();
            Description.nodePath = "SURVEY/description";


            Process = new SubPGMNode();
            Process.name = "process";
            Process.value = "";
            Process.attribute = new Dictionary<string, string>();
            Process.nodePath = "EXTRA/process";

            Newcrc = new SubPGMNode();
            Newcrc.name = "newcrc";
            Newcrc.value = "";
            Newcrc.attribute = new Dictionary<string, string>();
            Newcrc.nodePath = "EXTRA/newcrc";

            CMDList = new SubPGMNode();
            CMDList.name = "command";
            CMDList.value = "";
            CMDList.attribute = new Dictionary<string, string>();
            CMDList.nodePath = "COMMAND/command";

            // The line starts with name line and path LINES/line, the unsuffixed forms that
            // FillLineInfo extends to line_1. Unlike the other children, it has its own
            // subPGMNodes list to hold the line's children, plus a name attribute.
            Line = new PGMLineNode();
            Line.name = "line";
            Line.value = "";
            Line.attribute = new Dictionary<string, string>();
            Line.subPGMNodes = new List<SubPGMNode>();
            Line.attribute.Add("name", "");
            Line.nodePath = "LINES/line";

            LineName = new SubPGMNode();
            LineName.name = "name";
            LineName.value = "";
            LineName.attribute = new Dictionary<string, string>();
            // Line children get paths that start with the literal text line. FillLineInfo later
            // rewrites them by text replacement, so, for example, line/shore becomes line_1/shore.
            LineName.nodePath = "line/name";

            ShoreParams = new SubPGMNode();
            ShoreParams.name = "shore";
            ShoreParams.value = "";
            ShoreParams.attribute = new Dictionary<string, string>();
            ShoreParams.attribute.Add("warmup", "");
            ShoreParams.attribute.Add("tstaring", "");
            ShoreParams.attribute.Add("tending", "");
            ShoreParams.attribute.Add("starttolerance", "");
            ShoreParams.attribute.Add("endtolerance", "");
            ShoreParams.attribute.Add("waittime", "");
            ShoreParams.nodePath = "line/shore";


            FlowParams = new SubPGMNode();
            FlowParams.name = "flow";
            FlowParams.value = "";
            FlowParams.attribute = new Dictionary<string, string>();
            FlowParams.attribute.Add("method", "");
            FlowParams.attribute.Add("tmaxdistance", "");
            FlowParams.attribute.Add("tstaystill", "");
            FlowParams.attribute.Add("tmaxdist", "");
            FlowParams.nodePath = "line/flow";

            FlowSetting = new SubPGMNode();
            FlowSetting.name = "flowsetting";
            FlowSetting.value = "";
            FlowSetting.attribute = new Dictionary<string, string>();
            FlowSetting.attribute.Add("mmntcutstart", "");
            FlowSetting.attribute.Add("mmntcutend", "");
            FlowSetting.attribute.Add("mmntmethod", "");
            FlowSetting.attribute.Add("markposition", "");
            FlowSetting.attribute.Add("extrapenv", "");
            FlowSetting.attribute.Add("extrapms", "");
            FlowSetting.attribute.Add("tlrncbt", "");
            FlowSetting.attribute.Add("tlrnmbt", "");
            FlowSetting.attribute.Add("mbtinterval", "");
            FlowSetting.attribute.Add("minprofiles", "");
            FlowSetting.attribute.Add("maxprofiles", "");
            FlowSetting.attribute.Add("mbtextrapdist", "");
            FlowSetting.attribute.Add("extrapdblbt", "");
            FlowSetting.attribute.Add("topprofilemethod", "");
            FlowSetting.attribute.Add("bottomprofilemethod", "");
            FlowSetting.nodePath = "line/flowsetting";

            FilterSetting = new SubPGMNode();
            FilterSetting.name = "filtersetting";
            FilterSetting.value = "";
            FilterSetting.attribute = new Dictionary<string, string>();
            FilterSetting.attribute.Add("method", "");
            FilterSetting.attribute.Add("split", "");
            FilterSetting.attribute.Add("vfilter", "");
            FilterSetting.attribute.Add("avgtype", "");
            FilterSetting.attribute.Add("avglevel", "");
            FilterSetting.attribute.Add("vfilterwt33", "");
            FilterSetting.attribute.Add("vfilterwt44", "");
            FilterSetting.attribute.Add("quadrant", "");
            FilterSetting.attribute.Add("beamprofilewt", "");
            FilterSetting.attribute.Add("beamprofilepv", "");
            FilterSetting.attribute.Add("bottomcurrentcorret", "");
            FilterSetting.attribute.Add("mmntextrapbt", "");
            FilterSetting.attribute.Add("enablefilterprofiles", "");
            FilterSetting.nodePath = "line/filtersetting";

            ThresholdSetting = new SubPGMNode();
            ThresholdSetting.name = "thresholdsetting";
            ThresholdSetting.value = "";
            ThresholdSetting.attribute = new Dictionary<string, string>();
            ThresholdSetting.attribute.Add("vslectitv", "");
            ThresholdSetting.attribute.Add("inplace", "");
            ThresholdSetting.attribute.Add("wtmode", "");
            ThresholdSetting.attribute.Add("swtrhld", "");
            ThresholdSetting.attribute.Add("hwtrhld", "");
            ThresholdSetting.attribute.Add("maxdepth", "");
            ThresholdSetting.attribute.Add("ignoreincmpbt", "");
            ThresholdSetting.attribute.Add("movingbedvelocity", "");
            // These keys are mixed case, unlike most keys here. A Dictionary built without a
            // comparer matches keys case-sensitively, so lookups must spell Range2PercentMinimum
            // and the others exactly.
            ThresholdSetting.attribute.Add("Range2PercentMinimum", "");
            ThresholdSetting.attribute.Add("Range2PercentMaximum", "");
            ThresholdSetting.attribute.Add("minbtpings", "");
            ThresholdSetting.attribute.Add("maxbtpings", "");
            ThresholdSetting.attribute.Add("movingbedexpct", "");
            ThresholdSetting.attribute.Add("movingbedminlen", "");
            ThresholdSetting.attribute.Add("Number2PercentMinimum", "");
            ThresholdSetting.attribute.Add("Number2PercentMaximum", "");
            ThresholdSetting.nodePath = "line/thresholdsetting";

            EnvirParams = new SubPGMNode();
            EnvirParams.name = "environment";
            EnvirParams.value = "";
            EnvirParams.attribute = new Dictionary<string, string>();
            EnvirParams.attribute.Add("salinity", "");
            EnvirParams.attribute.Add("temperature", "");
            EnvirParams.attribute.Add("soundspd", "");
            EnvirParams.attribute.Add("symode", "");
            EnvirParams.nodePath = "line/environment";

            Z = new SubPGMNode();
            Z.name = "Z";
            Z.value = "";
            Z.attribute = new Dictionary<string, string>();
            // Path line/Z is rewritten by FillLineInfo like the other line children.
            Z.nodePath = "line/Z";

            VerticalParams = new SubPGMNode();
            VerticalParams.name = "vertical";
            VerticalParams.value = "";
            VerticalParams.attribute = new Dictionary<string, string>();
            VerticalParams.attribute.Add("filterflowprofiles", "");
            VerticalParams.attribute.Add("filterstationarymovingbed", "");
            VerticalParams.attribute.Add("filterbattomtrack", "");
            VerticalParams.attribute.Add("mergeandremapstation", "");
            VerticalParams.attribute.Add("stationratevelocity", "");
            VerticalParams.attribute.Add("stationperiodratio", "");
            VerticalParams.attribute.Add("discardinvalidstation", "");
            VerticalParams.attribute.Add("remapdistance", "");
            VerticalParams.attribute.Add("enablevertical", "");
            VerticalParams.attribute.Add("enablevelocity", "");
            VerticalParams.attribute.Add("enablestageremapping", "");
            VerticalParams.attribute.Add("enablevelocitymethod", "");
            VerticalParams.attribute.Add("stagecompensationmethod", "");
            VerticalParams.attribute.Add("method", "");
            // The path line/vertical set here is replaced when FillVerticalInfo renames the node,
            // because it rebuilds the path from LineName's path.
            VerticalParams.nodePath = "line/vertical";

            ResultParams = new SubPGMNode();
            ResultParams.name = "Result";
            ResultParams.value = "";
            ResultParams.attribute = new Dictionary<string, string>();
            ResultParams.attribute.Add("RTKB", "");
            // The Result element carries a single attribute key, RTKB.
            ResultParams.nodePath = "line/Result";
        }
        /// <summary>
        /// 外部调用的
        /// </summary>
        public void FillBaseProjectInfo()
        {
            // Appends the header, survey, extra, command and environment children in a fixed
            // order, which becomes their order in each section's list. Devices and the line are
            // left to their own Fill methods. Nothing checks for duplicates, so a second call puts
            // each child in its section twice.
            header.subPGMNodes.Add(FileName);
            header.subPGMNodes.Add(Software);
            header.subPGMNodes.Add(Unit);

            //surveyInfo
            surveyInfo.subPGMNodes.Add(Site);
            surveyInfo.subPGMNodes.Add(River);
            surveyInfo.subPGMNodes.Add(Boat);
            surveyInfo.subPGMNodes.Add(Staff);
            surveyInfo.subPGMNodes.Add(Organization);
            surveyInfo.subPGMNodes.Add(Address);
            surveyInfo.subPGMNodes.Add(Description);

            //extra
            extra.subPGMNodes.Add(Process);
            extra.subPGMNodes.Add(Newcrc);

            //command
            commond.subPGMNodes.Add(CMDList);

            //envir
            envirInfo.subPGMNodes.Add(Weather);
            envirInfo.subPGMNodes.Add(Wind);
            envirInfo.subPGMNodes.Add(WaterLevel);
        }
        /// <summary>
        /// 外部调用的
        /// </summary>
        public void FillDeviceInfo()
        {
            // Kept apart from FillBaseProjectInfo, so a tree can be built with or without the
            // DEVICE children. A second call appends the four devices again.
            device.subPGMNodes.Add(ADCPDev);
            device.subPGMNodes.Add(GNSSDev);
            device.subPGMNodes.Add(MRUDev);
            device.subPGMNodes.Add(SounderDev);
        }
        /// <summary>
        /// 外部调用的
        /// </summary>
        public void FillLineInfo()
        {
            // The _1 suffix is appended to the current name and path. The first call turns line
            // into line_1 and LINES/line into LINES/line_1, and a second call would give line_1_1.
            Line.name = Line.name + "_1";
            Line.nodePath = Line.nodePath + "_1";

            // Replace swaps every occurrence of the text line in each child path for the new line
            // name, so with Line.name line_1, line/shore becomes line_1/shore. This works because
            // no child element name contains line. On a second call, though, the replacement acts
            // on line_1/shore and yields line_1_1_1/shore.
            LineName.nodePath = LineName.nodePath.Replace("line", Line.name);
            ShoreParams.nodePath = ShoreParams.nodePath.Replace("line", Line.name);
            FlowParams.nodePath = FlowParams.nodePath.Replace("line", Line.name);
            FlowSetting.nodePath = FlowSetting.nodePath.Replace("line", Line.name);
            FilterSetting.nodePath = FilterSetting.nodePath.Replace("line", Line.name);
            ThresholdSetting.nodePath = ThresholdSetting.nodePath.Replace("line", Line.name);
            EnvirParams.nodePath = EnvirParams.nodePath.Replace("line", Line.name);
            ResultParams.nodePath = ResultParams.nodePath.Replace("line", Line.name);
            Z.nodePath = Z.nodePath.Replace("line", Line.name);

            // Children are attached only after their paths are rewritten, and Z goes last.
            // VerticalParams is not among them; FillVerticalInfo attaches it.
            Line.subPGMNodes.Add(LineName);
            Line.subPGMNodes.Add(ShoreParams);
            Line.subPGMNodes.Add(FlowParams);
            Line.subPGMNodes.Add(FlowSetting);
            Line.subPGMNodes.Add(FilterSetting);
            Line.subPGMNodes.Add(ThresholdSetting);
            Line.subPGMNodes.Add(EnvirParams);
            Line.subPGMNodes.Add(ResultParams);
            Line.subPGMNodes.Add(Z);

            // The line is added to the LINES list, making it the only entry after the first call.
            // Each further call appends the same Line again.
            lines.lineNodes.Add(Line);
        }
        
        /// <summary>
        /// 外部调用的
        /// </summary>
        public void FillVerticalInfo()
        {
            // The rename runs only while the name is still the default vertical, or is null or
            // empty. Once it is vertical_1, later calls skip the rename and keep the existing
            // path.
            if (VerticalParams.name == "vertical" || VerticalParams.name == null || VerticalParams.name == "" )
            {
                VerticalParams.name = "vertical" + "_1";
                // The path is LineName's path with name replaced by vertical_1. After
                // FillLineInfo, line_1/name gives line_1/vertical_1. If FillLineInfo has not run,
                // line/name gives line/vertical_1.
                VerticalParams.nodePath = LineName.nodePath.Replace("name", VerticalParams.name);
            }
            // Appended to Line's own child list whether or not the rename ran, after whatever
            // FillLineInfo added. Each call appends it again, and the line itself is in LINES only
            // if FillLineInfo was called.
            Line.subPGMNodes.Add(VerticalParams);
        }

    }
}
