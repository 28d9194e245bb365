/*
 * Keeps page settings, a print-at-margins flag and a content layout, and moves them to and from an
 * INI file through INIClass. A constructor fills in defaults but does not read the file, so
 * LoadPrinterSetting must be called to pick up saved values. SavePrinterSetting writes the same
 * sections and keys that the load reads. ShowPageSetting lets the user edit the page settings in
 * the standard page setup dialog.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using HCollector.FunctionClass;
using System.IO;

namespace iPCollector.DataStruct
{
    public class PrinterSettingStruct : ICloneable
    {
        private PageSettings m_PageSetting = new PageSettings();
        private bool m_OriginAtMargins;
        private PrintContentLayout m_PrintLayout;
        private string m_FilePath = string.Empty;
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

        /// <summary>
        /// The default file is Config\Print.ini under the application's startup folder.
        /// </summary>
        public PrinterSettingStruct()
        {
            InitPrinter();
            FilePath = Application.StartupPath + @"\Config\Print.ini";
        }

        public PrinterSettingStruct(string path)
        {
            FilePath = path;
            InitPrinter();
        }
        
        /// <summary>
        /// Returns false without changing anything when the file is absent.
        /// </summary>
        public bool LoadPrinterSetting()
        {
            try
            {
                if (!File.Exists(FilePath)) return false;
                INIClass ini = new INIClass(FilePath);
                string mSection = "";

                mSection = "PageSetting";
                PageSetting.Landscape = Convert.ToBoolean(ini.ReadString(mSection, "Landscape"));
                // Margins are stored as "Left,Right,Top,Bottom", e.g. "50,50,80,80", which is the
                // argument order of the Margins constructor.
                string[] mString = ini.ReadString(mSection, "Margins").Split(',');
                PageSetting.Margins = new Margins(int.Parse(mString[0]), int.Parse(mString[1]), int.Parse(mString[2]), int.Parse(mString[3]));
                mString = ini.ReadString(mSection, "PaperSize").Split(',');
                // PaperSize is stored as "name,width,height", e.g. "A4,827,1169".
                PageSetting.PaperSize = new PaperSize(mString[0], int.Parse(mString[1]), int.Parse(mString[2]));

                mSection = "PrintSetting";
                OriginAtMargins = bool.Parse(ini.ReadString(mSection, "PrintOriginAtMargins"));
                // The layout is stored as the enum's integer value and cast back without a range
                // check.
                PrintLayout = (PrintContentLayout)int.Parse(ini.ReadString(mSection, "PrintLayout"));
                return true;
            }
            catch
            {
                // Any missing key or bad number lands here, and all three settings return to their
                // defaults, replacing any values already read above.
                InitPrinter();
                return false;
            }
        }

        public bool SavePrinterSetting()
        {
            try
            {
                // Empties the file, or creates it, before any key is written.
                File.WriteAllText(FilePath, "");
                string mSection = "";
                
                mSection = "PageSetting";
                string mValue = PageSetting.Margins.Left + "," + PageSetting.Margins.Right + "," + PageSetting.Margins.Top + "," + PageSetting.Margins.Bottom;
                INIClass ini = new INIClass(FilePath);

                ini.WriteValue(mSection, "Landscape", PageSetting.Landscape.ToString());
                ini.WriteValue(mSection, "Margins", mValue);
                mValue = PageSetting.PaperSize.PaperName + "," + PageSetting.PaperSize.Width + "," + PageSetting.PaperSize.Height;

                ini.WriteValue(mSection, "PaperSize", mValue);

                mSection = "PrintSetting";
                ini.WriteValue(mSection, "PrintOriginAtMargins", OriginAtMargins.ToString());
                ini.WriteValue(mSection, "PrintLayout", ((int)PrintLayout).ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void ShowPageSetting() 
        {
           PageSetupDialog m_Page = new PageSetupDialog();
           if (m_Page.Document == null)
               m_Page.Document = new PrintDocument();
           // The dialog edits a clone, so Cancel leaves PageSetting as it was, and OK takes the
           // dialog's object.
           m_Page.PageSettings = (PageSettings)PageSetting.Clone();
           if (m_Page.ShowDialog() == DialogResult.OK) PageSetting = m_Page.PageSettings;
        }
        public object Clone()
        {
            // The copy is built with the parameterless constructor, so its FilePath is the default
            // path, not this instance's.
            PrinterSettingStruct mData = new PrinterSettingStruct();
            mData.PageSetting = PageSetting;
            mData.OriginAtMargins = OriginAtMargins;
            mData.PrintLayout = PrintLayout;
            return mData;
        }

        /// <summary>
        /// Defaults are new PageSettings, OriginAtMargins false and layout None.
        /// </summary>
        private void InitPrinter()
        {
            m_PageSetting = new PageSettings();
            m_OriginAtMargins = false;
            m_PrintLayout = PrintContentLayout.None;
        }


    }
}
