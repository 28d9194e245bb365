/*
 * Describes one transect: its label id, checked state, raw data file name, correction parameters,
 * GPS and heading offsets, and the index used to find its place in the stored xml.
 */
using HCollector;

namespace FCollector.DataStruct
{
    public partial struct MMTTransect
    {
        public string indexArt;
        public string checkedArt;
        public string FileName;
        public string FilePath;
        public ParaSet MMTConfigPara;

        public GPSPositionOffset MMTGPSOffset;
        public float MMTHeadingOffset;

        public string indexOfXml;

        public MMTTransect(string index, string check, string filename, ParaSet mmtConfigPara, string indexofxml)
        {
            this.indexArt = index;//断面标签Id
            this.checkedArt = check;//断面是否在MeasureFileTree上被
            this.FileName = filename;//原始数据的文件名
            // The constructor takes no path, so FilePath stays empty until a caller assigns it.
            this.FilePath = string.Empty;
            this.MMTConfigPara = mmtConfigPara;//校正后处理参数
            // The GPS offset is built through its constructor with true rather than left as the
            // struct default.
            this.MMTGPSOffset = new GPSPositionOffset(true);
            this.MMTHeadingOffset = 0.0F;

            this.indexOfXml = indexofxml;//断面目录去掉ROOT的第一级目录index，用于对应存储在xml中的相应位置
        }
    }
}
