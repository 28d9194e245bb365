using System.Windows.Forms;

namespace SingleSurvey
{
    //显示按钮模式
    public enum DisplayMode
    {
        //显示图标和文字
        Defualt,
        //只显示图片
        OnlyIcon,
        //只显示文字
        OnlyText
    }

    //编辑模式
    public enum EditMode
    {
        /// <summary>
        /// Line is member 0, so default(EditMode) is Line, not None.
        /// </summary>
        Line,
        LineObject,
        None,
        BeginRecord,
    }

    //航向数据来源
    public enum HeadingType
    {
        /// <summary>
        /// An unset HeadingType defaults to headingDoubleGPS.
        /// </summary>
        headingDoubleGPS,
        headingInput,
        headingOther,
    }
}
