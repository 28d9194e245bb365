/*
 * Builds a project folder tree, copies a default .dam file into it and saves an .ifow parameter
 * file there, and also loads a task back from a .fow or .ifow file. CreateNewProject calls
 * CreateProjectDirectory and SaveParamV3 on the shared DataStruct.IFlowSys.IFowTask instance
 * rather than on the current object, so that instance must be set before a project is created.
 */
using System;
using System.IO;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {
        public virtual bool CreateProjectDirectory(string directory)
        {
            try
            {
                // Directory.CreateDirectory makes any missing parent folders and does nothing for
                // folders that already exist, so calling this again on an existing project still
                // returns true.
                Directory.CreateDirectory(directory + "/Exp");
                Directory.CreateDirectory(directory + "/Exp/N0");
                Directory.CreateDirectory(directory + "/Exp/N1");
                Directory.CreateDirectory(directory + "/Exp/N2/P");
                Directory.CreateDirectory(directory + "/Exp/N2/S");
                Directory.CreateDirectory(directory + "/Exp/PSTData");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public virtual bool CreateNewProject(string directory, string name)
        {
            bool created;
            try
            {
                // The boolean result is not checked here; if the folders are missing, the
                // File.Copy below throws, which sets created to false.
                DataStruct.IFlowSys.IFowTask.CreateProjectDirectory(directory);
                if (string.IsNullOrWhiteSpace(DataStruct.IFlowSys.DefaultDamPath))
                {
                    created = false;
                }
                else if (File.Exists(DataStruct.IFlowSys.DefaultDamPath))
                {
                    // The copy overwrites any existing file, so for directory "D" and name "a" the
                    // default file replaces "D/Exp/PSTData/a.dam".
                    File.Copy(DataStruct.IFlowSys.DefaultDamPath, directory + "/Exp/PSTData/" + name + ".dam", true);
                    created = true;
                }
                else
                {
                    created = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                created = false;
            }
            // The .ifow file is written only after the .dam copy succeeded, and its save result
            // becomes the return value.
            if (created)
            {
                created = DataStruct.IFlowSys.IFowTask.SaveParamV3(directory + "/Exp/" + name + ".ifow");
            }
            return (created);
        }

        public virtual iFlowTask CreateFromFile(string filePath)
        {
            iFlowTask iFowTask = new iFlowTask();
            // The lower-casing makes the check case-insensitive, so ".FOW" also goes to LoadParam
            // and ".IFOW" to LoadParam1, while any other extension or a failed load returns null.
            string extension = Path.GetExtension(filePath).ToLowerInvariant();
            if (extension == ".fow")
            {
                if (iFowTask.LoadParam(filePath))
                {
                    return iFowTask;
                }
                return null;
            }
            if (extension != ".ifow")
            {
                return null;
            }
            if (iFowTask.LoadParam1(filePath))
            {
                return iFowTask;
            }

            return null;
        }
    }
}
