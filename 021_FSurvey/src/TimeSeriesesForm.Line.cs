using FCollector.DataStruct;
using FSurvey.Controls;

namespace FSurvey
{
    public partial class TimeSeriesesForm
    {
        /// <summary>
        /// The time series view on a survey line, hosting the five panels the caller made
        /// (their charts are taken over and DockWindow stacks them).
        /// </summary>
        public TimeSeriesesForm(FSurveyLine line, CompassForm compass, PitchRollForm pitchRoll, VelForm vel, FlowForm flow, TemperatureForm temperature) : this()
        {
            compassForm = compass;
            pitchRollForm = pitchRoll;
            velForm = vel;
            flowForm = flow;
            temperatureForm = temperature;
            PlotViewerInit();
            dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme(); // DockPanelSuite shows no window before its panel has a theme
            DockWindow();
            CurrentLineChange(line);
        }
    }
}
