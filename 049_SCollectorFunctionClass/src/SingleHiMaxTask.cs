/*
 * Extends HiMaxTask with a sound velocity that is stored in the Sounder section of the project's
 * INI file. Loading and saving handle that value together with the base class's own parameters.
 * The factory methods build their projects through these overrides. A new project gets its
 * directories, a copied default config file and ship file, and is then saved as a project file.
 */
using System.IO;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SCollector.FunctionClass
{
    public class SingleHiMaxTask : HiMaxTask
    {
        public SounderVelocity SounderVelocity;
        public SingleHiMaxTask()
        {
            SounderVelocity = new SounderVelocity();
            SounderVelocity.Velocity = 1500;
        }
        public override bool LoadParam(string filePath)
        {
            INIClass myIni;
            string dblT;
            if (File.Exists(filePath))
            {
                myIni = new INIClass(filePath);
                dblT = "Sounder";
            }
            else 
            {
                return false;
            }

            // A missing or unparsable Velocity entry falls back to 1500, so the load still goes on
            // to the base parameters.
            try
            {
                SounderVelocity.Velocity = double.Parse(myIni.ReadString(dblT, "Velocity"));
            }
            catch 
            {
                SounderVelocity.Velocity = 1500;
            }
            return base.LoadParam(filePath);
        }
        public override bool SaveParam(string filePath)
        {
            // The base parameters are written first, and Velocity is added only if that succeeds.
            if (!base.SaveParam(filePath))
                return false;
            try
            {
                INIClass myIni = new INIClass(filePath);
                string dblT = "";
                dblT = "Sounder";
                myIni.WriteValue(dblT, "Velocity", SounderVelocity.Velocity.ToString("F"));
            }
            catch
            {
                return false;
            }

            return true;
        }
        public override bool CreateNewProject(string directory, string name)
        {
            // Sets up and saves a new instance, not this one. Any failure in creating directories
            // or copying files returns false before the project file is written.
            SingleHiMaxTask Project = new SingleHiMaxTask();
            try
            {
                Project.CreateProjectDirectory(directory);
                File.Copy(HiMaxSys.DefaultDamPath, directory + @"\Config\" + name + ".cfg", true);
                Project.ProjectCoord.DamName = name;

                Project.BoatShape.ContourName = Path.GetFileNameWithoutExtension(HiMaxSys.DefaultShipFile);
                // The config copy is named after the project and the ship copy after the default
                // ship file. Both copies overwrite existing files.
                File.Copy(HiMaxSys.DefaultShipFile, directory + @"\Ship\" + Project.BoatShape.ContourName + @".tsp", true);
            }
            catch 
            {
                return  false;
            }
            return Project.SaveParam(directory + @"\" + name + @".hpsp");
        }
        public override HiMaxTask CreateFromFile(string filePath)
        {
            // Returns null instead of a half-loaded project when the file is missing or loading
            // fails.
            SingleHiMaxTask lastProject = new SingleHiMaxTask();
            if (lastProject.LoadParam(filePath))
                return lastProject;
            return null;
        }
    }
}
