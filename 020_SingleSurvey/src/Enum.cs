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
        // the navigation screen of 021: both selection tools locked; line / block (base line object) editing
        LOCKS,
        LINEEDIT = Line,
        SelectLine = Line,
        BLOCKEDIT = LineObject,
        Block = LineObject,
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
        // the navigation screen of 021: GPS heading, keyed-in heading, gyro (corrected other source)
        GPSHeading = headingDoubleGPS,
        Input = headingInput,
        Gyro = headingOther,
    }
}
