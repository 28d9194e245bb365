/*
 * Picks the program's language from the first command-line argument, records its index in the
 * shared UpdateInfoSys instance, sets the thread's UI culture to match, then runs MainForm.
 */
using System;
using System.Windows.Forms;
using UpgradeCollector.DataStruct;

namespace RalreDor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string language = UpdateCommString.LangMark[0];
            UpdateInfoSys.Instance.CurLanguage = 0;
            if (null != args && args.Length !=0)
            {
                // Only args[0] is matched against LangMark entries 0 to 2; no match keeps index 0.
                for(int i = 0; i< 3; i++)
                {
                    if(args[0].Equals(UpdateCommString.LangMark[i]))
                    {
                        language = args[0];
                        UpdateInfoSys.Instance.CurLanguage = (short)i;
                        break;
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Set before MainForm is created so its resource lookups use this culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(UpdateCommString.LangCulture[UpdateInfoSys.Instance.CurLanguage]);
            Application.Run(new MainForm());
        }
    }
}
