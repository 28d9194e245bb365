// Stand-in for the outside QUADATIA.CommonClass.ShellSmallWindows, of which the sounder
// configuration (031) uses only Profile.SetValue(section, key, value): writing one value into a
// profile (INI) file. Here it writes through HCollector.FunctionClass.INIClass.
using System;
using HCollector.FunctionClass;

namespace QUADATIA.CommonClass
{
    public partial class ShellSmallWindows
    {
        /// <summary>
        /// The profile file the values go to.
        /// </summary>
        public ProfileFile Profile;

        public ShellSmallWindows(string profilePath)
        {
            Profile = new ProfileFile(profilePath);
        }

        /// <summary>
        /// The configuration code hands its INI file where a ShellSmallWindows is asked for: the
        /// profile is then that same file.
        /// </summary>
        public static implicit operator ShellSmallWindows(INIClass ini)
        {
            return new ShellSmallWindows(ini.path);
        }

        /// <summary>
        /// An INI file handled as a profile: values of any kind are written as their text.
        /// </summary>
        public partial class ProfileFile
        {
            private readonly INIClass ini;

            public ProfileFile(string profilePath)
            {
                ini = new INIClass(profilePath);
            }

            public void SetValue(object section, object key, object value)
            {
                ini.IniWriteValue(Convert.ToString(section), Convert.ToString(key), Convert.ToString(value));
            }
        }
    }
}
