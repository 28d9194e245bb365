using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FCollector.DataStruct.PGMStruct;

namespace FCollector.DataStruct
{
    public partial class FSurveyLine
    {
        /// <summary>Folder the line's data file is kept in (set by InitDataPath).</summary>
        public string DataPath = "";

        /// <summary>
        /// Sets the folder the line's data is read from; a data file that is not found where
        /// FilePath says is then looked for by name in that folder.
        /// </summary>
        public void InitDataPath(string dataPath)
        {
            DataPath = dataPath ?? "";
            if (DataPath == "" || string.IsNullOrEmpty(FilePath) || File.Exists(FilePath))
                return;
            string moved = Path.Combine(DataPath, Path.GetFileName(FilePath));
            if (File.Exists(moved))
                FilePath = moved;
        }

        /// <summary>
        /// Reads the line's records from its data file and its verticals (number, pings, start
        /// point, depths, coefficient, water level, distance) from the project file
        /// (IFlowSys.CurProjectPath) where SaveVertical wrote them.
        /// </summary>
        public void LoadVerticalData()
        {
            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                ReloadRecordListData();
            VerticalDataList.Clear();
            if (string.IsNullOrEmpty(IFlowSys.CurProjectPath) || !File.Exists(IFlowSys.CurProjectPath))
                return;
            PGMInfo_XML xml = new PGMInfo_XML();
            xml.FilePath = IFlowSys.CurProjectPath;
            PGMNode lines = xml.FindLinesNodeInfo(new PGMInfo().lines.nodePath);
            foreach (PGMLineNode line in lines.lineNodes)
            {
                if (line.subPGMNodes == null)
                    continue;
                bool isThisLine = false;
                foreach (SubPGMNode sub in line.subPGMNodes)
                {
                    if (!isThisLine)
                    {
                        isThisLine = !string.IsNullOrEmpty(sub.value) && !string.IsNullOrEmpty(FileName) && sub.value.Contains(FileName);
                        continue;
                    }
                    if (sub.attribute == null || !sub.attribute.ContainsKey("VerticalNum"))
                        continue;
                    VerticalData vd = new VerticalData(true);
                    vd.VerticalNum = (int)ReadNumber(sub.attribute, "VerticalNum");
                    vd.PingNum = (int)ReadNumber(sub.attribute, "PingNum");
                    vd.IP = ReadNumber(sub.attribute, "IP");
                    vd.Dadcp = ReadNumber(sub.attribute, "Dadcp");
                    vd.Coff = ReadNumber(sub.attribute, "Coff");
                    vd.Level = ReadNumber(sub.attribute, "Level");
                    vd.EdgeDepth = ReadNumber(sub.attribute, "EdgeDepth");
                    VerticalDataList.Add(vd);
                }
                if (isThisLine)
                    break;
            }
        }

        private static float ReadNumber(Dictionary<string, string> attribute, string key)
        {
            string valueText;
            float value;
            if (attribute.TryGetValue(key, out valueText)
                && (float.TryParse(valueText, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                    || float.TryParse(valueText, NumberStyles.Float, CultureInfo.InvariantCulture, out value)))
                return value;
            return 0f;
        }
    }
}
