/*
 * Keeps the parameter form in step with a survey line by toggling a surface display flag,
 * rebinding to the line's current-flow change event, blanking the shown values, and converting
 * epoch seconds to local time. The flag is set before any cross-thread marshaling, so a repeated
 * request for the same state returns early.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class ParameterForm : BaseInfoViewer
    {
        
        void RefreshSurfaceDisplay(int flag)
        {
            // Flag 1 shows; any other value hides.
            if (flag == 1)
            {
                if (showSurface) return;
                showSurface = true;
                // Off the UI thread, Invoke runs the matching handler and this call skips the
                // refresh.
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(OnShowSurfaceInvoked));
                    return;
                }
            }
            else
            {
                if (!showSurface) return;
                showSurface = false;
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(OnHideSurfaceInvoked));
                    return;
                }
            }
            RefrashPramsInfos();
        }
        public void ResetFormToInitState(FSurveyLine line)
        {
            if(line != null)
            {
                if(surveyLine != null)
                {
                    // Detaching the old line first avoids duplicate handlers; a null line keeps
                    // the current binding.
                    surveyLine.OnCurIflowInfoChange -= SurveyLine_OnCurIflowInfoChange;
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += SurveyLine_OnCurIflowInfoChange;

                // Syncs at once with the line's current info.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }

            if (infoList.Count > 0)
            {
                for (var i = 0; i < infoList.Count; i++)
                {
                    infoList[i].Value = "";
                }
                infoViewer1.RefreshData();
            }
            else
            {
                infoViewer1.Clear();
            }
        }
        DateTime SecondsToDateTime(double second)
        {
            DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            if (second < 0)
                second = 0;

            DateTime dt = dt1970.AddSeconds(second);
            // An unspecified kind is treated as UTC here, so 86400 becomes 1970-01-02 00:00 UTC
            // shown in local time.
            return dt.ToLocalTime();
        }
    }


}
