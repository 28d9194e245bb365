// Stand-in for the outside CommonUtility.StringTable, the string table 039's plan-line import reads its dialog
// texts from by name. The table itself is not shipped: a name gives back the name itself, except the import
// dialog's filter, which takes the three formats in the order 039's import branches on them (drawing file,
// line file, all files), as 039's own export dialog in PlanLineMainForm.Designer.cs writes them.
using System.Collections.Generic;

namespace CommonUtility
{
    public static partial class StringTable
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "planLineEditFileDialogFilter", "DXF Files(*.dxf)|*.dxf|Line Files(*.line)|*.line|All Files(*.*)|*.*" },
        };

        public static string GetString(string name)
        {
            string text;
            return texts.TryGetValue(name, out text) ? text : name;
        }
    }
}
