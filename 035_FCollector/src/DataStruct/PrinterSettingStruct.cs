/*
 * Holds page settings, an origin-at-margins flag and a content layout, and saves them to or loads
 * them from an INI file at FilePath through INIClass. Both constructors set the path and then
 * reset the values with InitPrinter. LoadPrinterSetting overwrites the values from the file, and
 * SavePrinterSetting rewrites the file from them. ShowPageSetting lets the user edit the page
 * settings in a dialog, and Clone copies the values into a new instance.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using HCollector.FunctionClass;
using System.Windows.Forms;
using System.IO;

namespace FCollector.DataStruct
{
    public class PrinterSettingStruct : ICloneable
    {
        private PageSettings m_PageSetting;

        private bool m_OriginAtMargins;
        private PrintContentLayout m_PrintLayout;
        private string m_FilePath;
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        public PageSettings PageSetting
        {
            get { return m_PageSetting; }
            set { m_PageSetting = value; }
        }
        public bool OriginAtMargins
        {
            get { return m_OriginAtMargins; }
            set { m_OriginAtMargins = value; }
        }
        public PrintContentLayout PrintLayout
        {
            get { return m_PrintLayout; }
            set { m_PrintLayout = value; }
        }


        public PrinterSettingStruct()
        {
            m_FilePath = string.Empty;
            m_PageSetting = new PageSettings();
            // The default path lies under the application's startup folder; nothing is read here,
            // so callers must call LoadPrinterSetting to pick up saved values.
            FilePath = Application.StartupPath + E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36232);

            InitPrinter();
        }

        public PrinterSettingStruct(string path)
        {
            m_FilePath = string.Empty;
            m_PageSetting = new PageSettings();

            FilePath = path;
            InitPrinter();
        }

        public bool LoadPrinterSetting()
        {
            try
            {
                // A missing file returns false and keeps the current values, unlike the parse
                // failures below, which reset them.
                if (!System.IO.File.Exists(FilePath))
                    return false;

                INIClass iniClass = new INIClass(FilePath);
                string sectionName = E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36288);

                PageSetting.Landscape = Convert.ToBoolean(iniClass.ReadString(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36314)));

                string[] values = iniClass.ReadString(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36336)).Split(new char[] { ',' });
                // Four integers are expected, in left, right, top, bottom order; fewer values or a
                // non-number throws and lands in the catch.
                PageSetting.Margins = new Margins(Int32.Parse(values[0]), Int32.Parse(values[1]), Int32.Parse(values[2]), Int32.Parse(values[3]));

                values = iniClass.ReadString(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36354)).Split(new char[] { ',' });
                // The entry holds name, width and height split on commas, so a paper name
                // containing a comma shifts the fields, fails to parse and resets everything.
                PageSetting.PaperSize = new PaperSize(values[0], Int32.Parse(values[1]), Int32.Parse(values[2]));

                sectionName = E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36376);
                OriginAtMargins = bool.Parse(iniClass.ReadString(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36392)));
                // The cast accepts any integer, including one that matches no PrintContentLayout
                // member.
                PrintLayout = (PrintContentLayout)Int32.Parse(iniClass.ReadString(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36426)));
                return true;
            }
            catch
            {
                // Values applied before the failing key are discarded, so a failed parse leaves
                // defaults rather than a mix.
                InitPrinter();
                return false;
            }
        }

        public bool SavePrinterSetting()
        {
            try
            {
                // Emptying the file first leaves only the keys written below; if a later write
                // throws, the file stays partly written and false is returned.
                File.WriteAllText(FilePath, "");
                INIClass iniClass = new INIClass(FilePath);
                string sectionName = E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36288);

                iniClass.WriteValue(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36314), PageSetting.Landscape.ToString());

                string value = string.Concat(new string[] {
                    PageSetting.Margins.Left.ToString(),
                    E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(9146),
                    PageSetting.Margins.Right.ToString(),
                    E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(9146),
                    PageSetting.Margins.Top.ToString(),
                    E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(9146),
                    PageSetting.Margins.Bottom.ToString()
                });
                iniClass.WriteValue(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36336), value);

                value = string.Concat(new string[] {
                    PageSetting.PaperSize.PaperName,
                    E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(9146),
                    PageSetting.PaperSize.Width.ToString(),
                    E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(9146),
                    PageSetting.PaperSize.Height.ToString()
                });
                iniClass.WriteValue(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36354), value);

                sectionName = E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36376);
                iniClass.WriteValue(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36392), OriginAtMargins.ToString());
                iniClass.WriteValue(sectionName, E9SfjO6dzKNIa2QWfKD.HNWd4V60jbxJ3io387S(36426), ((int)PrintLayout).ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void ShowPageSetting()
        {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            // The dialog gets a new document each time, then a copy of the current settings, so it
            // opens with the current settings.
            pageSetupDialog.Document = new PrintDocument();
            pageSetupDialog.PageSettings = (PageSettings)PageSetting.Clone();
            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                // On Cancel the stored PageSettings stays unchanged because the dialog only edited
                // a copy.
                PageSetting = pageSetupDialog.PageSettings;
            }
        }

        public Object Clone()
        {
            // The default constructor runs here, so the copy gets the default FilePath rather than
            // this instance's.
            PrinterSettingStruct printSet = new PrinterSettingStruct();
            // The PageSettings object is shared by reference, so changing its properties through
            // either instance affects both.
            printSet.PageSetting = PageSetting;
            printSet.OriginAtMargins = OriginAtMargins;
            printSet.PrintLayout = PrintLayout;
            return printSet;
        }
        /// <summary>
        /// Both constructors and a failed load call this to put every value back to its default.
        /// </summary>
        private void InitPrinter()
        {
            m_PageSetting = new PageSettings();
            m_OriginAtMargins = false;
            m_PrintLayout = PrintContentLayout.None;
        }
    }
}
