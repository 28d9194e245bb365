/*
 * Maximizes a print preview dialog by finding its public WindowState property through reflection
 * and setting it to Maximized.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FReport.Functions
{
    public class PrintPreviewDialogEx
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakePrintviewDialogMaximized(PrintPreviewDialog ppd)
        {
            PropertyInfo[] props = null;

                props = ppd.GetType().GetProperties();

            // The loop stops at the first property named WindowState.
            for (int i = 0; i < props.Length; i++)
            {
                if (props[i].Name == ("WindowState"))
                {
                    props[i].SetValue(ppd, FormWindowState.Maximized, null);
                    break;
                }
            }
        }
    }
}
