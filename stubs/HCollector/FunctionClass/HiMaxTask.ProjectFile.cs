// Stand-in for the outside HCollector.FunctionClass members that 049 uses: INIClass.ReadString and
// the project-file members of HiMaxTask (its dam and boat settings, making a project's folders,
// making a new project and loading one from a file). Written from 049's callers.
using System.IO;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    public partial class INIClass
    {
        /// <summary>Same as IniReadValue: the value of key in [section], empty when missing.</summary>
        public string ReadString(string Section, string Key)
        {
            return IniReadValue(Section, Key);
        }
    }

    public partial class HiMaxTask
    {
        public CoordSystem ProjectCoord = new CoordSystem();

        public NormalBoat BoatShape = new NormalBoat();

        /// <summary>
        /// Makes the project folder and its Config and Ship folders.
        /// </summary>
        public void CreateProjectDirectory(string directory)
        {
            Directory.CreateDirectory(directory);
            Directory.CreateDirectory(Path.Combine(directory, "Config"));
            Directory.CreateDirectory(Path.Combine(directory, "Ship"));
        }

        /// <summary>
        /// Makes the project's folders and saves a fresh project file name.hpsp in it.
        /// </summary>
        public virtual bool CreateNewProject(string directory, string name)
        {
            HiMaxTask project = new HiMaxTask();
            try
            {
                project.CreateProjectDirectory(directory);
                project.ProjectCoord.DamName = name;
            }
            catch
            {
                return false;
            }
            return project.SaveParam(Path.Combine(directory, name + ".hpsp"));
        }

        /// <summary>
        /// The project that the file holds; null when it cannot be loaded.
        /// </summary>
        public virtual HiMaxTask CreateFromFile(string filePath)
        {
            HiMaxTask project = new HiMaxTask();
            if (project.LoadParam(filePath))
                return project;
            return null;
        }
    }
}
