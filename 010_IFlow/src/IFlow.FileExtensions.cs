using System.IO;
using System.Linq;
using FCollector.DataStruct;

namespace IFlow
{
    internal static class IFlowFileExtensions
    {
        /// <summary>The files of a folder that match the pattern, by name; none when the folder does not exist.</summary>
        internal static FileInfo[] GetIflowFiles(this DirectoryInfo dir, string pattern)
        {
            if (!dir.Exists)
                return new FileInfo[0];
            return dir.GetFiles(pattern).OrderBy(f => f.Name, System.StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>The file's name without its extension.</summary>
        internal static string FileNameWithoutEx(this FileInfo file)
        {
            return Path.GetFileNameWithoutExtension(file.Name);
        }
    }

    public partial class MainForm
    {
        /// <summary>
        /// Creates the current project when its folder is missing (as the project window does before it
        /// opens a line); an existing folder is left untouched.
        /// </summary>
        private void EnsureCurrentProjectCreated()
        {
            if (string.IsNullOrWhiteSpace(IFlowSys.CurProjectPath))
                return;
            string dir = Path.GetDirectoryName(IFlowSys.CurProjectPath);
            string name = Path.GetFileNameWithoutExtension(IFlowSys.CurProjectPath);
            if (string.IsNullOrWhiteSpace(dir) || string.IsNullOrWhiteSpace(name))
                return;
            if (!Directory.Exists(dir))
                IFlowSys.IFowTask.CreateNewProject(dir, name);
        }
    }
}
