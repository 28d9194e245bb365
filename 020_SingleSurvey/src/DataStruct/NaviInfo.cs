using System.Drawing;
using SingleSurvey.DataStruct; 

namespace SingleSurvey.DataStruct
{
    /// <summary>
    /// This is a value type, so editing a copy leaves the stored instance unchanged.
    /// </summary>
    public struct NaviInfo
    {
        public Point shipPostion;  //最前端船的位置
        public Point naviPostion;  //虚拟定位线的位置
        /// <summary>
        /// Measured in degrees from true north, so the compass convention must match the heading
        /// source.
        /// </summary>
        public double angle;       //航线与正北方向夹角 单位 度
        public int time;           //目前航行时间 单位 秒
        public double distance;    //平均距航线距离 单位 米
        public double screenR;     //屏幕上显示的长度
        public string naviName;    //航线名字
    }
}
