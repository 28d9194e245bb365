using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using HCollector.DataSturct;

using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey
{
    /// <summary>
    /// 窗口布局保存：每个布局是软件目录下 Layout 目录中的一个 .lyt（XML）文件，当前布局名存于显示配置。
    /// </summary>
    public class LayoutPersistor
    {
        public const string DefaultFilename = "Default";

        public DisplayConfig CurDisplay;

        public bool IsSaveLayout;

        /// <summary>
        /// 布局恢复时按 persistString（窗口类型名）找到已建窗口。
        /// </summary>
        public Dictionary<string, DockContent> ContentFromPersist = new Dictionary<string, DockContent>();

        public static string LayoutDirectory
        {
            // If HiMaxSys.SoftPath is a rooted path, Path.Combine drops the base directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HiMaxSys.SoftPath, "Layout"); }
        }

        public string GetLayoutFileDir(string name)
        {
            // Creates the Layout directory as a side effect, so callers can write to the returned
            // path at once. Returns a file path: name plus ".lyt".
            if (!Directory.Exists(LayoutDirectory))
                Directory.CreateDirectory(LayoutDirectory);
            return Path.Combine(LayoutDirectory, name + ".lyt");
        }

        public string GetCurrentLayoutFilePath()
        {
            // A null config or an empty name falls back to Default, giving Layout\Default.lyt.
            string name = CurDisplay == null || string.IsNullOrEmpty(CurDisplay.CurrentLayoutName) ? DefaultFilename : CurDisplay.CurrentLayoutName;
            return GetLayoutFileDir(name);
        }

        public string GetDefautLayoutFileDir()
        {
            return GetLayoutFileDir(DefaultFilename);
        }

        public void SetDefaultAsCurentLayout()
        {
            if (CurDisplay != null)
                CurDisplay.CurrentLayoutName = DefaultFilename;
        }

        public void CloseAllContents()
        {
            // Loops over a copy, so the dictionary may change while forms close.
            foreach (DockContent content in new List<DockContent>(ContentFromPersist.Values))
            {
                // Skips null entries and forms already disposed, since Close on a disposed form
                // throws.
                if (content != null && content.DockHandler.Form != null && !content.DockHandler.Form.IsDisposed)
                    content.DockHandler.Form.Close();
            }
            ContentFromPersist.Clear();
        }

        /// <summary>
        /// 布局恢复时，persistString 为菜单编号(MenuID)的窗口由点击该菜单项打开。
        /// </summary>
        public Dictionary<string, ToolStripMenuItem> PerformClickPersist = new Dictionary<string, ToolStripMenuItem>();

        /// <summary>布局载入到的停靠面板。</summary>
        public DockPanel DockPanel;

        /// <summary>读取显示配置（当前布局名）。</summary>
        public void LoadConfig(DisplayConfig config)
        {
            CurDisplay = config;
        }

        /// <summary>
        /// 载入布局文件到停靠面板；文件不存在或无法解析时返回 false。无面板时（主窗体）只查文件，由 LayoutChange 交容器载入。
        /// </summary>
        public bool LoadLayout(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            // With no panel, the file's existence alone counts as success and nothing is loaded.
            if (DockPanel == null)
                return true;
            try
            {
                DockPanel.LoadFromXml(fileName, new DeserializeDockContent(GetContentFromPersistString));
                return true;
            }
            catch (Exception)
            {
                // Any exception from reading or parsing is reported only as false.
                return false;
            }
        }

        private IDockContent GetContentFromPersistString(string persistString)
        {
            DockContent content;
            ToolStripMenuItem item;
            // Windows already built come first. Otherwise the menu click is expected to create the
            // window and register it, so the dictionary is checked again. Returns null if neither
            // dictionary knows the string.
            if (!ContentFromPersist.TryGetValue(persistString, out content) && PerformClickPersist.TryGetValue(persistString, out item))
            {
                item.PerformClick();
                ContentFromPersist.TryGetValue(persistString, out content);
            }
            return content;
        }

        /// <summary>
        /// 目录下的布局文件名（不含扩展名）；目录不存在时为空。
        /// </summary>
        public static List<string> GetDirFileList(string dir)
        {
            if (!Directory.Exists(dir))
                return new List<string>();
            // Names come back without extension, so they can be passed straight to
            // GetLayoutFileDir. The file order is not guaranteed.
            return Directory.GetFiles(dir, "*.lyt").Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
        }
    }
}
