namespace iHDataProcess
{
    internal partial class iHDatastruct
    {
        /// <summary>
        /// 初始化：本结构不含数据成员，无需设置
        /// </summary>
        private void Initialize()
        {
        }
    }
}
