using System;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo
    {
        private ToolStripStatusLabel loadingStateInfo;

        /// <summary>The panel's project toolbar.</summary>
        private ToolStrip projectToolStrip => toolStrip1;

        /// <summary>Loading progress text, shown at the end of the project toolbar (added on first use).</summary>
        private ToolStripStatusLabel tsStatusLoadingStateInfo =>
            loadingStateInfo ?? (loadingStateInfo = (ToolStripStatusLabel)toolStrip1.Items[toolStrip1.Items.Add(new ToolStripStatusLabel())]);

        /// <summary>Text of the tree node that holds the line nodes (second child of the project root).</summary>
        private string EditFormNodeText => projectTreeView.Nodes[0].Nodes[1].Text;

        /// <summary>Warning shown before a project is created while data is playing back.</summary>
        private string DevNameText => Properties.Resources.strPlayingBack;
    }

    /// <summary>Texts of the project tree's nodes.</summary>
    public static class ResourceSys
    {
        /// <summary>Node that starts a new survey of a line.</summary>
        public static string NewSurvey() => "新的开始调查";

        /// <summary>Node that continues the survey of a line.</summary>
        public static string ContinueSurvey() => "继续调查";

        /// <summary>Prefix of a line node's text; the line's number follows it.</summary>
        public static string GetText() => Properties.Resources.strTest;
    }

    /// <summary>Folders of the running program.</summary>
    public static class Programme
    {
        /// <summary>Folder of the open project (where its line files are kept), ending in a separator; the program's folder with no project.</summary>
        public static string AppWorkDirectory
        {
            get
            {
                string project = string.IsNullOrEmpty(IFlowSys.CurProjectPath) ? IFlowSys.CurrentProjectPath : IFlowSys.CurProjectPath;
                string folder = string.IsNullOrEmpty(project) ? Application.StartupPath : Path.GetDirectoryName(project);
                return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            }
        }
    }

    /// <summary>Names taken from a project file's path.</summary>
    public static class FProjectPathTool
    {
        /// <summary>The project's name: its file name without extension.</summary>
        public static string GetProjectNameByProjectPath(string projectPath) => Path.GetFileNameWithoutExtension(projectPath);
    }

    /// <summary>Where a project's test data is kept.</summary>
    public static class FTestDataFolderTool
    {
        /// <summary>The data name of a project: the project file's name.</summary>
        public static string GetDataFolderByProjectPath(string projectPath) => Path.GetFileName(projectPath);
    }

    /// <summary>Folder copies.</summary>
    public static class FileOperation
    {
        /// <summary>Copies the folder's files and subfolders into destDir (created if missing); existing files are replaced only when overwrite is set.</summary>
        public static void CopyDirectory(string srcDir, string destDir, bool overwrite)
        {
            if (string.Equals(Path.GetFullPath(srcDir).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(destDir).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                return;
            Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(srcDir))
            {
                string target = Path.Combine(destDir, Path.GetFileName(file));
                if (overwrite || !File.Exists(target))
                    File.Copy(file, target, overwrite);
            }
            foreach (string dir in Directory.GetDirectories(srcDir))
            {
                CopyDirectory(dir, Path.Combine(destDir, Path.GetFileName(dir)), overwrite);
            }
        }
    }
}
