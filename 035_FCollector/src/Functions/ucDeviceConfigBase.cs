/*
 * Declares unit-choice enums for length, area, speed, velocity and flow, plus project-status and
 * survey-status codes. Length, area, speed and velocity units use codes 0 to 4 in the same order,
 * so code 1 is m, m2, mps and mps in turn, and from 5 up they part ways. ProjectStatusType starts
 * at 1 and has one alias. SurveyStatusType fixes 0 to 6, then counts on through a long list in
 * which several names differ only in case or language yet carry separate codes.
 */
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;

namespace FCollector.Functions
{
    public enum UnitType
    {
        Nautical = 0,
        Metric = 1,
        Custom = 2,
        English = 3
    }

    /// <summary>
    /// Codes 5 to 7 differ across the unit enums: 5 is yd here, squreyd in AreaUnit, mmpm in
    /// SpeedUnit and cm in VelocityUnit, and VelocityUnit has no code 7.
    /// </summary>
    public enum LengthUnit
    {
        nmile = 0,
        m = 1,
        mile = 2,
        km = 3,
        ft = 4,
        // units IFlow's unit menu (045) also offers: yard, inch
        yd = 5,
        inch = 6,
        // the vertical collector (037) offers centimetres under code 2's place in its menu
        Centimeter = 7
    }

    public enum AreaUnit
    {
        nmile2 = 0,
        m2 = 1,
        mile2 = 2,
        km2 = 3,
        ft2 = 4,
        // units IFlow's unit menu (045) also offers: square yard, acre
        squreyd = 5,
        acre = 6,
        SquareCentimeter = 7
    }

    public enum SpeedUnit
    {
        nmileph = 0,
        mps = 1,
        mileph = 2,
        kmph = 3,
        ftps = 4,
        // units IFlow's unit menu (045) also offers: m/min, mm/s
        mmpm = 5,
        mmpssec = 6,
        CentimeterPerSecond = 7
    }

    public enum VelocityUnit
    {
        nmileph = 0,
        mps = 1,
        mileph = 2,
        kmph = 3,
        ftps = 4,
        // units IFlow's unit menu (045) also offers: cm/s, in/s
        cm = 5,
        inch = 6
    }

    /// <summary>
    /// Only two flow units, 0 and 1, so its codes do not line up with the 0 to 4 order of the other
    /// unit enums.
    /// </summary>
    public enum FlowUnit
    {
        m3ps = 0,
        ft3ps = 1
    }

    /// <summary>
    /// No member is 0, so default(ProjectStatusType) is an unnamed value whose ToString gives "0".
    /// New is an alias equal to NewProject (1), and PTCreating, Pause and Stop follow
    /// PlayingSelected as 4, 5 and 6.
    /// </summary>
    public enum ProjectStatusType
    {
        NewProject = 1,
        Config = 2,
        // names 030 (FProjectTask) uses: a new project; a line chosen for playback
        New = NewProject,
        /// <summary>
        /// Pinned at 3 because, without it, the member after the New alias would continue from 1
        /// and become 2, the same code as Config.
        /// </summary>
        PlayingSelected = 3,
        // names 037 (FVerticalVelocity) uses: project being created; playback paused; playback stopped
        PTCreating, Pause, Stop
    }

    /// <summary>
    /// Codes 0 to 6 are explicit; RESTOR follows as 7, and the list runs on to RecordStart 190 and,
    /// after the second group, to PlayBackPause 207. Case variants are separate codes: Stop is 26,
    /// STOP 45 and stop 75; Pause is 34 and PAUSE 44; Playback is 3 but PlayBack 64. An equality
    /// test on one of them misses the rest.
    /// </summary>
    public enum SurveyStatusType
    {
        /// <summary>
        /// Being 0, None is the value a fresh SurveyStatusType field holds before anything sets it.
        /// </summary>
        None = 0,
        Ready = 1,
        Recording = 2,
        Playback = 3,
        PlaybackAuto = 4,
        NoProjectSend = 5,
        Vertical = 6,
        // names the callers use
        RESTOR,
        LOADED,
        PROCESSED,
        xlPauseSurvey,
        xlBeginSurvey,
        NoLine,
        StatusStopping,
        StartedUnParseing,
        Exploring,
        Waiting,
        SLineChanging,
        Survering,
        SConnect,
        SLineChange,
        SStop,
        Start,
        准备测流,
        BottomTracking,
        Surveying,
        Stop,
        DataViewing,
        WaitSurvey,
        Measuring,
        Saving,
        Create,
        Replay,
        Idle,
        Pause,
        Paused,
        Fix,
        Preview,
        QuickSurvey,
        Check,
        PlaybackStop,
        SurveyStop,
        Playbacking,
        ConfigCompleted,
        PAUSE,
        STOP,
        测流中,
        已测量,
        Survey,
        eWorkingSurvey,
        eRecordingSurvey_Work,
        eBlock,
        eDownloadingParam,
        eDownloadingCode,
        Suing,
        BackPause,
        Back,
        SetParam,
        StartSurvey,
        Navigating,
        SwitchLine,
        WellSetting,
        InProgress,
        InEditing,
        PlayBack,
        Log,
        WaitNewLine,
        CollectData,
        SurveyState,
        EN_SURVEY_ENDED,
        Collecing,
        setFunPara,
        dataCollect,
        Connected,
        dataCollect_CruosVeloc,
        stop,
        SurveySuccess,
        NoStatus,
        Finished,
        TESTING,
        处于测验状态,
        设定任务,
        任务完成,
        测验中,
        状态在线,
        状态在测,
        状态自动回放,
        状态回放,
        调查预备,
        调查启动,
        数据交换,
        采集结束,
        调查完成,
        playing,
        calculating,
        Pilot,
        MagneticField,
        Stopping,
        TiminCorrect,
        OnlyRecord,
        Record,
        回放,
        暂停,
        通过,
        Collecting,
        STConnecting,
        STOpera,
        STMeasuring,
        IsMarking,
        IsCollecting,
        IsCalculating,
        IsPaused,
        IsStopped,
        Play,
        SurveyRunning,
        Completed,
        Un_ReDataView,
        Testing,
        OpenDevice,
        Initial,
        Disconnect,
        TestEnd,
        定点模式测量,
        垂线测量,
        管道模式测量,
        明渠模式测量,
        Browse,
        设置测点,
        测量,
        正在测时深,
        静止,
        正在处理,
        空闲,
        手动采集,
        采集中,
        正在走航,
        Accquiring,
        Complete,
        Laoding,
        New,
        UninitializeSurvey,
        ST_FreeStatus,
        ST_SurveyStopping,
        GGA800,
        Observed,
        Close,
        Observing,
        Prepare,
        Decimation,
        未测量,
        MagPhaReset,
        MagPhaCorrect,
        Init,
        Checking,
        PlaybackCreate,
        关闭工程,
        Continue,
        fsSurveyBegin,
        Finish,
        Upload,
        gunReady,
        NoProject,
        InPlayBack,
        IsReady,
        InSurvey,
        IsPause,
        StartMeasure,
        StopMeasure,
        Disconnecting,
        Connecting,
        Running,
        CreateProject,
        OpenProject,
        ImportData,
        FinishSurvey,
        Unknow,
        Simulating,
        UnDefault,
        停止,
        ssSurveying,
        ssStart,
        Null,
        完成,
        Failed,
        Structuring,
        FreeSum,
        LoadSurvey,
        Empty,
        Normal,
        RecordEnd,
        RecordStart,
        // names the callers use
        查看状态,
        停止状态,
        建立连接,
        状态查看数据,
        状态查看工程,
        SelectLine,
        EndMeasure,
        StartLine,
        Aiming,
        Gathering,
        LoadOtherProject,
        RUNNING,
        COMPLETE,
        EXECUTING,
        SurveyAdjustParameter,
        未采集,
        PlayBackPause
    }
}
