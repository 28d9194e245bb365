using System.IO;
using System.Windows.Forms;
using FCollector.Functions;
using DataStruct = FCollector.DataStruct;

namespace IFlow
{
    internal static partial class Program
    {
        /// <summary>The program's error log (Log\iFlow.log beside the program).</summary>
        internal static readonly ProgramLog log = new ProgramLog();

        /// <summary>A hint message handed to the program at start; none is handed here, so it stays null.</summary>
        internal static string hintMessage;

        /// <summary>The program's settings in Dll\Config\Last.ini.</summary>
        internal static readonly ProgramSetting mSetting = new ProgramSetting();
    }

    internal sealed class ProgramLog
    {
        internal void Error(string text) { Logs.LogFile.WriteLine(text); }
    }

    internal sealed class ProgramSetting
    {
        /// <summary>Writes the current language into the [Last] section of Last.ini, where start-up reads it.</summary>
        internal void CreateConfig()
        {
            string file = Path.Combine(Application.StartupPath, @"Dll\Config\Last.ini");
            new LastConfig(file).INIWriteValue("Last", "中文", DataStruct.IFlowSys.CurrentLanguage == DataStruct.iFlowLan.English ? "English" : "中文");
        }
    }
}
