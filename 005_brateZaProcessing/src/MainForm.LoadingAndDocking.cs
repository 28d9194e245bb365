/*
 * Handles loader callbacks for the main form and switches its docked panels. LoadProgress,
 * LoadDocument and LoadVersion each wrap their work in Invoke, so a loader thread can call them
 * while the controls are touched only on the UI thread. BuildDockWindow looks up menu-item/panel
 * pairs by panel name in the shared los collection, ticks the clicked item and shows its panel,
 * and unticks and hides the rest of the group. LoadCompleted adds the loaded file's survey line to
 * m_currentSurveyLine, creating the set the first time it is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using iPCollector.DataStruct;

namespace brateZaProcessing
{
    public partial class MainForm
    {
        public void LoadProgress(object sender, int progress, int maximum)
        {
            // Invoke runs the delegate synchronously on the UI thread, so the calling thread waits
            // until the bar has been updated.
            this.Invoke(new EventHandler(delegate
            {
                this.tspbFileLoadingbar.Visible = true;
                // Maximum is set before Value because a Value above the current Maximum throws.
                // For example, progress = 40 and maximum = 120 shows one third.
                this.tspbFileLoadingbar.Maximum = maximum;
                this.tspbFileLoadingbar.Value = progress;
                // The bar hides itself once the last step is reported, as in progress = maximum = 120.
                if (this.tspbFileLoadingbar.Value == this.tspbFileLoadingbar.Maximum)
                {
                    this.tspbFileLoadingbar.Visible = false;
                }
            }));
        }

        public void BuildDockWindow(object sender, int j)
        {
          // j selects the group of panel names. j == 0 uses the first row, and any other value
          // uses the second.
          string[][]  name = new string[][]{
                 new string[]{
        "dimension", "nactrldb", "checkpoints", "ctrlgedb", "basedb", "baseitem", "anevaldb", "anevalitem", "electricLeveFluctuations", "supersede", "boundarypoint",
                 },
        new string[]{"idom", "baseitem", "anevalitem"}
        };
            List<KeyValuePair<System.Windows.Forms.ToolStripMenuItem, DockContent>> typeList = new List<KeyValuePair<System.Windows.Forms.ToolStripMenuItem, DockContent>>();
            if (j == 0)
            {
                for (int i = 0; i < name[0].Length; i++)
                {
                    // Each name adds one pair, in the row's order. FirstOrDefault takes the first
                    // entry in los whose panel has that name.
                    typeList.Add(this.los.Where(s => s.Value.Name == name[0][i]).FirstOrDefault());
                }
            }
            else
            {
                for (int i = 0; i < name[1].Length; i++)
                {
                    typeList.Add(this.los.Where(s => s.Value.Name == name[1][i]).FirstOrDefault());
                }
            }
            // The clicked item is matched to a pair by comparing menu item Name values.
            var index = typeList.FindIndex(x => x.Key.Name == (sender as ToolStripMenuItem).Name);
            if (index != -1)
            {
                List<KeyValuePair<System.Windows.Forms.ToolStripMenuItem, DockContent>> selected = new List<KeyValuePair<System.Windows.Forms.ToolStripMenuItem, DockContent>> { typeList[index] };
                // Except compares the pairs by value, so every copy of the chosen pair is left out
                // of others.
                List<KeyValuePair<System.Windows.Forms.ToolStripMenuItem, DockContent>> others = typeList.Except(selected).ToList();

                selected.ForEach(x => x.Key.Checked = true);
                others.ForEach(x => x.Key.Checked = false);
                // The other panels are hidden before the chosen one is shown, so the chosen panel
                // is the only one of its group left open in dockPanel1.
                others.ForEach(x => x.Value.DockHandler.Hide());
                selected.ForEach(x => x.Value.Show(this.dockPanel1));
            }
            else
            {
                // An index of -1 means the clicked item belongs to neither group, so no panel
                // changes and only a log line is written.
                Logger.getInstance.Log("Fatal ERROR in Software");
            }
        }

        public void LoadDocument(object sender, System.Exception info, string location)
        {
            this.Invoke(new EventHandler(delegate
            {
                // Passes the location and the exception to the logger on the UI thread.
                Logger.getInstance.WriteRunningErrInfo(location, info);
            }));
        }

        public void LoadVersion(object sender, string info)
        {
            this.Invoke(new EventHandler(delegate
            {
                Logger.getInstance.Log(info);
            }));
        }

        public void LoadCompleted(object sender, string filePath)
        {
            // Takes the first registered survey line whose FilePath equals the loaded path, or
            // null if none matches.
            var tmpSurveyLine = iPCollector.PointInfo.SurveyLineInfo.getInstance.surveyLines
                .Values
                .Where(s => s.FilePath == filePath)
                .FirstOrDefault();
            if (this.m_currentSurveyLine == null) this.m_currentSurveyLine = new SortedSet<Transition.SelectSurveyLine>();
            // The line is recorded only when OperateLegacy returns true. A SortedSet ignores an
            // item that its comparer finds equal to one it already holds.
            if (iPDataProcess.Verify.getInstance.OperateLegacy(filePath))
            {
                this.m_currentSurveyLine.Add(new Transition.SelectSurveyLine
                {
                    name = tmpSurveyLine.fileName,
                    id = tmpSurveyLine.id,
                    color = tmpSurveyLine.color,
                    filePath = tmpSurveyLine.FilePath,
                    bSelect = tmpSurveyLine.bSelect,
                    fileType = (tmpSurveyLine.type == FileType.FileType_Header) ? 1 : 0
                });
            }
        }
    }
}
