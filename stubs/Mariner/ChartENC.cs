// Stands in for the members of the outside chart-library manager (namespace Mariner, not shipped) that
// 042_ChartENC's chart forms call, beside MapManager.cs's MapManager: opening the chart library, the map
// list kept by the manager, the S-63 installer and the chart update records. The chart library, its
// engine and its licensed data are not to be had: the library opens nothing (Init answers false), the
// user permit and cell keys that come with a licence answer "none", and the S-63 installer installs nothing.
using System;
using System.IO;
using Collector;
using ChartDataBase;
using S57FileDataBase;

namespace Mariner
{
    /// <summary>Chart data kinds; the default (0) is the kind the CJ63 update form asks the permit for.</summary>
    public enum ChartDataType { CJ63, S63 }

    /// <summary>Settings of the chart library.</summary>
    public static partial class Res
    {
        /// <summary>The library's chart folder setting; its text is not to be had, so it holds its key.</summary>
        public static string s57_chart_path { get { return "s57_chart_path"; } }
    }

    public partial class MapManager
    {
        /// <summary>
        /// Opens the chart library with the dongle's key. The library and its engine are outside code
        /// that is not to be had here: no library opens, so the answer is false.
        /// </summary>
        public bool Init(byte[] key, string chartPath)
        {
            return false;
        }

        /// <summary>Takes the given list as the manager's map list, in its order.</summary>
        public void UpdateMaps(MapInfo[] infos)
        {
            maps.Clear();
            if (infos != null) maps.AddRange(infos);
        }

        /// <summary>Takes the given charts out of the map list.</summary>
        public void RemoveMaps(MapInfo[] infos)
        {
            if (infos == null) return;
            foreach (MapInfo info in infos) maps.Remove(info);
        }

        /// <summary>Tells the listeners (the chart view) the map list as it now is.</summary>
        public void UpdateToView()
        {
            OnMapLibChanged();
        }

        /// <summary>Moves the view to a chart.</summary>
        public void ViewChart(MapInfo info)
        {
            ViewTo(info);
        }

        /// <summary>A map list entry for a read chart; the reader reads nothing here, so the entry is empty.</summary>
        public static MapInfo CovertTo(S57FileInfo info)
        {
            return new MapInfo();
        }

        /// <summary>Reads the machine id the chart permits are bound to; the library is not to be had: nothing is read.</summary>
        public void GetHWID()
        {
        }

        /// <summary>Adds an imported chart to the map list (its data belong to the chart engine, not kept here).</summary>
        public bool ImportChartData(ChartFileMap data, MapInfo info)
        {
            if (data == null || info == null) return false;
            maps.Add(info);
            OnMapLibChanged();
            return true;
        }

        /// <summary>The user permit that comes with the licence; there is none here: "".</summary>
        public string GetUserpermit(ChartDataType type)
        {
            return "";
        }

        /// <summary>Imports cell keys, which are opened with the licence's keys; there is none here: false.</summary>
        public bool ImportCellKeys(string fileName, ChartDataType type)
        {
            return false;
        }

        /// <summary>
        /// The update record of one chart from the version text the chart web service returns. That
        /// record format is the library's own and not known here: no record is read (null).
        /// </summary>
        public static MapUpdateInfo GetUpdateInfo(string version)
        {
            return null;
        }
    }

    /// <summary>One chart's update state, as the CJ63 update form lists it.</summary>
    public partial class MapUpdateInfo
    {
        public string MapCode = "";
        public string MapName = "";
        public string Version = "";
        public string EditNumber = "";
        public string UpdateNumber = "";
        public string IssueDate = "";
        public string UpdateDate = "";
        public string Mark = "";
        public bool HasUpdate;
    }

    /// <summary>An S-63 exchange set found on disk: the folder that holds its catalogue.</summary>
    public partial class SetupInfo
    {
        public string Folder = "";
    }

    /// <summary>
    /// Installs S-63 exchange sets into the chart library. The cells are encrypted and opened with the
    /// licence's cell keys, which are not to be had: an install reports its start and its end and
    /// installs nothing (false).
    /// </summary>
    public partial class SetupS63Data
    {
        public delegate void ProcessEventHandle(ProcessStatus status, string tip);

        public event ProcessEventHandle ProcessEvent;

        public SetupS63Data(MapManager manager)
        {
        }

        /// <summary>The exchange set in a folder: its CATALOG.031 at the root or under ENC_ROOT; null when none.</summary>
        public static SetupInfo SearchSetupDirectory(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return null;
            foreach (string dir in new[] { folder, Path.Combine(folder, "ENC_ROOT") })
            {
                if (File.Exists(Path.Combine(dir, "CATALOG.031")))
                    return new SetupInfo { Folder = dir };
            }
            return null;
        }

        public bool Start(SetupInfo info, bool showProgress)
        {
            Report(ProcessStatus.Start);
            Report(ProcessStatus.Finish);
            return false;
        }

        public bool Start(string directory, string mapName, bool showProgress)
        {
            return Start(SearchSetupDirectory(directory), showProgress);
        }

        /// <summary>An install here ends as it starts: there is nothing left to stop.</summary>
        public void Stop()
        {
        }

        private void Report(ProcessStatus status)
        {
            ProcessEventHandle h = ProcessEvent;
            if (h != null) h(status, "");
        }
    }
}
