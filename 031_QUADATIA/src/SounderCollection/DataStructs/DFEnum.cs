/*
 * Lists the commands for stopping, starting, importing and exporting data.
 */
namespace SounderCollection.DataStructs
{
    public class DFEnum
    {
        public enum DFControlCommand
        {
            Stop,
            Start,
            Import,//导入
            Export    //导出
        }
    }
}
