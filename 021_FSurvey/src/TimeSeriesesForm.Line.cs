using FCollector.DataStruct;
using FSurvey.Controls;

namespace FSurvey
{
    public partial class TimeSeriesesForm
    {
        /// <summary>
        /// The time series view on a survey line, hosting the five panels the caller made
        /// (DockWindow stacks them).
        /// </summary>
        public TimeSeriesesForm(FSurveyLine line, CompassForm compass, PitchRollForm pitchRoll, VelForm vel, FlowForm flow, TemperatureForm temperature) : this()
        {
            compassForm = compass;
            pitchRollForm = pitchRoll;
            velForm = vel;
            flowForm = flow;
            temperatureForm = temperature;
            CurrentLineChange(line);
        }
    }
}
