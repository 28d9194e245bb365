/*
 * Forces a print preview dialog to open maximized by setting its WindowState through reflection.
 */
using System.Reflection;
using System.Windows.Forms;

namespace iHCollector.Functions
{
    /// <summary>
    /// 扩展打印预览对话框;  默认打印预览对话框最大化不了  要在这里进行扩展..
    /// </summary>
    public class PrintPreviewDialogEx
    {
        public static void MakePrintviewDialogMaximized(PrintPreviewDialog ppd)
        {
            PropertyInfo[] pi = ppd.GetType().GetProperties();

            for (int i = 0; i < pi.Length; i++)
            {
                // Stops at the first public property with this name; if none exists, the dialog is
                // left unchanged.
                if (pi[i].Name == "WindowState")
                {
                    pi[i].SetValue(ppd, FormWindowState.Maximized, null);
                    return;
                }
            }
        }
    }
}
