namespace FVerticalVelocity.DataStruct
{

    /// <summary>
    /// 类名：基础流速参数结构体
    /// 功能：显示分层法计算系数界面中的参数
    /// 优化：将数据参数直接作为结构体用以参数传递
    /// </summary>
    public class BaseVelStruct
    {
        /// <summary>
        /// 现场定测搜索滚动条参数值序号
        /// </summary>
        public int Number = 0;
        /// <summary>
        /// 参数值文本
        /// </summary>
        public string Text;
        /// <summary>
        /// 参数名称
        /// </summary>
        public AllVelParams Name;
        /// <summary>
        /// 参数数值
        /// </summary>
        public double Value = 0.0;
        /// <summary>
        /// 参数字符串值（部分视图显示需要）
        /// </summary>
        public string ViewValue;
        /// <summary>
        /// 选择
        /// </summary>
        public bool IsSelected = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseVelStruct()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="text">参数文本</param>
        /// <param name="value">参数数值文本</param>
        public BaseVelStruct(AllVelParams name, string text, string value)
        {
            this.Name = name;
            this.Text = text;
            // The value text is stored only in ViewValue. Value is not parsed from it and stays
            // 0.0, and Number stays 0 and IsSelected false until the caller sets them.
            this.ViewValue = value;
        }
    }
}
