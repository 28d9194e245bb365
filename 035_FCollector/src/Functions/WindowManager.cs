/*
 * Keeps an XML document in memory and reads or writes it as a file, by default LayoutCfg.xml in
 * the application's startup folder. The constructor gives the document a Windows root element,
 * Load replaces that content from disk, and Save writes the current document back. Failures are
 * caught, printed to the console and reported as false instead of being thrown.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml;
using System.IO;
namespace FCollector.Functions
{
    /// <summary>
    /// 窗体模板
    /// </summary>
    public class WindowManager
    {
        /// <summary>
        /// 布局配置文件
        /// </summary>
        public string FilePath { get { return m_FilePath; } set { m_FilePath = value; } }

        private string m_FilePath;

        /// <summary>
        /// xml文件
        /// </summary>
        public XmlDocument XmlDoc { get { return m_XmlDoc; } set { m_XmlDoc = value; } }

        private XmlDocument m_XmlDoc;

        /// <summary>
        /// 初始化布局配置
        /// </summary>
        public WindowManager()
        {
            m_FilePath = string.Empty;
            m_XmlDoc = new XmlDocument();
            // Gives the document the Windows root the layout save (MainForm.SaveWindow) fills, so a
            // Save before any successful Load still writes well-formed XML.
            XmlNode xmlNodeMain = m_XmlDoc.CreateElement("Windows");
            m_XmlDoc.AppendChild(xmlNodeMain);
            // Application.StartupPath is the executable's folder, so the default file sits beside
            // the program rather than in the working directory.
            m_FilePath = Path.Combine(Application.StartupPath, "LayoutCfg.xml");
        }

        /// <summary>
        /// 读取布局文件
        /// </summary>
        public bool Load()
        {
            try
            {
                return Load(m_FilePath);
            }
            catch (Exception xcp)
            {
                Console.WriteLine(xcp.Message);
                return false;
            }

        }


        /// <summary>
        /// 读取布局文件
        /// </summary>
        /// <param name="path">目标文件</param>
        public bool Load(string path)
        {
            try
            {
                // A missing file returns false without touching XmlDoc, so the constructor's empty
                // Windows root stays in place.
                if (File.Exists(path))
                {
                    XmlDoc.Load(path);
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception xcp)
            {
                Console.WriteLine(xcp.Message);
                return false;
            }

        }

        /// <summary>
        /// 保存布局文件
        /// </summary>
        public bool Save()
        {
            try
            {
                Save(m_FilePath);
                return true;
            }
            catch (Exception xcp)
            {
                Console.WriteLine(xcp.Message);
                return false;
            }


        }


        /// <summary>
        /// 保存布局文件
        /// </summary>
        public bool Save(string path)
        {
            try
            {
                // Writes whatever XmlDoc currently holds, overwriting any existing file at path; a
                // bad path or a locked file ends in the catch below.
                XmlDoc.Save(path);
                return true;
            }
            catch (Exception xcp)
            {
                Console.WriteLine(xcp.Message);
                return false;
            }

        }



    }
}
