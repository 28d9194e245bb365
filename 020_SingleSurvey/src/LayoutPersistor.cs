using System;
using System.Collections.Generic;
using System.IO;

using HCollector.DataSturct;

using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey
{
    /// <summary>
    /// 窗口布局保存：每个布局是 Layout 目录下的一个 XML 文件，当前布局名存于显示配置。
    /// </summary>
    public class LayoutPersistor
    {
        public const string DefaultFilename = "Default";

        public DisplayConfig CurDisplay;

        public bool IsSaveLayout;

        /// <summary>
        /// 布局恢复时按 persistString（窗口类型名）找到已建窗口。
        /// </summary>
        public Dictionary<string, IDockContent> ContentFromPersist = new Dictionary<string, IDockContent>();

        public static string LayoutDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout"); }
        }

        public string GetLayoutFileDir(string name)
        {
            if (!Directory.Exists(LayoutDirectory))
                Directory.CreateDirectory(LayoutDirectory);
            return Path.Combine(LayoutDirectory, name + ".xml");
        }

        public string GetCurrentLayoutFilePath()
        {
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
            foreach (IDockContent content in new List<IDockContent>(ContentFromPersist.Values))
            {
                if (content != null && content.DockHandler.Form != null && !content.DockHandler.Form.IsDisposed)
                    content.DockHandler.Form.Close();
            }
            ContentFromPersist.Clear();
        }
    }
}
