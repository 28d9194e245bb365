using System.IO;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    // Members of IFlowSys that 022's FlowResult reads: the report templates' folder and the program's folder.
    public static partial class IFlowSys
    {
        /// <summary>
        /// Folder of the report templates (.xls/.xlsx) the flow result table fills; ends with a separator.
        /// </summary>
        public static string k_xlsXPath
        {
            get { return xlsXPath ?? Path.Combine(Application.StartupPath, "xls") + Path.DirectorySeparatorChar; }
            set { xlsXPath = value; }
        }
        private static string xlsXPath;

        /// <summary>
        /// The program's folder, ending with a separator: the report templates named by id lie there.
        /// </summary>
        public static string InitialDirectory
        {
            get { return Application.StartupPath + Path.DirectorySeparatorChar; }
        }
    }
}
