namespace SingleSurvey.DataStruct
{
    public partial class NaviRender
    {
        // 预计到达时间的时、分、秒单位
        private const string TimeHourUnit = "h";
        private const string TimeMinuteUnit = "m";
        private const string TimeSecondUnit = "s";
    }
}
