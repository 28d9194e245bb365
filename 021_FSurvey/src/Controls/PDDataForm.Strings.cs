namespace FSurvey.Controls
{
    public partial class PDDataForm
    {
        /// <summary>
        /// 界面显示文本
        /// </summary>
        private static class Strings
        {
            /// <summary>
            /// 无效数据显示的文本
            /// </summary>
            public const string None = "-";
        }
    }
}
