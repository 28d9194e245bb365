namespace FCollector.Functions
{
    /// <summary>
    /// 条件面板参数
    /// </summary>
    public class ConditionPara
    {
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool isShow;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConditionPara()
        {
            // New panels start visible unless isShow is later set to false.
            isShow = true;
        }
    }
}
