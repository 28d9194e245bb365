using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;

namespace FCollector.Functions
{
    /// <summary>
    /// Codes stored in settings; Custom lets each quantity pick its own unit.
    /// </summary>
    public enum UnitType
    {
        Nautical = 0,
        Metric = 1,
        Custom = 2,
        English = 3
    }

    public enum LengthUnit
    {
        /// <summary>
        /// The unit enums share codes: 0 nautical, 1 metric, 2 mile, 3 km, 4 feet.
        /// </summary>
        nmile = 0,
        m = 1,
        mile = 2,
        km = 3,
        ft = 4
    }

    public enum AreaUnit
    {
        nmile2 = 0,
        m2 = 1,
        mile2 = 2,
        km2 = 3,
        ft2 = 4
    }

    /// <summary>
    /// Speed and velocity use matching codes, so a cast between them keeps the unit.
    /// </summary>
    public enum SpeedUnit
    {
        nmileph = 0,
        mps = 1,
        mileph = 2,
        kmph = 3,
        ftps = 4
    }

    public enum VelocityUnit
    {
        nmileph = 0,
        mps = 1,
        mileph = 2,
        kmph = 3,
        ftps = 4
    }

    /// <summary>
    /// Only metric and imperial volume flow exist, so other unit systems map onto one of these two.
    /// </summary>
    public enum FlowUnit
    {
        m3ps = 0,
        ft3ps = 1
    }

    public enum ProjectStatusType
    {
        NewProject = 1,
        Config = 2
    }

    /// <summary>
    /// Playback and PlaybackAuto both replay recorded data; only Recording captures live data.
    /// </summary>
    public enum SurveyStatusType
    {
        None = 0,
        Ready = 1,
        Recording = 2,
        Playback = 3,
        PlaybackAuto = 4,
        NoProjectSend = 5,
        Vertical = 6
    }
}
