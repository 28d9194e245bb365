using iHCollector.DataStruct;

namespace solviRio
{
    /// <summary>
    /// Message texts of the main window's menus, in the interface language
    /// (iHFlowSys.CurrentLanguage: 0 Chinese, otherwise English).
    /// </summary>
    public static class MessageInfo
    {
        private static string Text(string chinese, string english)
        {
            return iHFlowSys.CurrentLanguage == 0 ? chinese : english;
        }

        public static string DeviceFormRemind => Text("请先连接设备！", "Please connect the device first.");
        public static string CannotChangedWhileMeasuring => Text("测量过程中不能修改！", "This cannot be changed while measuring.");
        public static string FileNotFind => Text("请先打开或新建工程！", "Please open or create a project first.");
        public static string PathRemind => Text("当前工程没有测线数据！", "The project holds no line data.");
        public static string SaveFile => Text("保存文件", "Save file");
        public static string AsciiFile => Text("ASCII文件", "ASCII file");
        public static string SaveFileSucceed => Text("文件保存成功！", "The file was saved.");
    }
}
