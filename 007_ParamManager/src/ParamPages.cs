using FCollector.DataStruct;
using FSurveyLib;

namespace ParamManager
{
    // The settings pages as the configuration window (FProjectTask.Configuration) and the vertical
    // survey window build them: on the manager's current line (or one line), with flag 0 showing the
    // line's current values (CurParaSet) and any other value its pending ones (BackPara).

    public partial class SystemSet
    {
        public SystemSet(FSurveyLineManager manager, int flag) : this()
        {
            this.fSurveyLineManager = manager;
            this.line = manager.CurrentLine;
            this.flag = flag;
        }
    }

    public partial class EdgeSet
    {
        public EdgeSet(FSurveyLineManager manager, int flag) : this()
        {
            this.fSurveyLineManager = manager;
            this.line = manager.CurrentLine;
            this.flag = flag;
        }

        /// <summary>
        /// The edge values of one line, editable (pending values).
        /// </summary>
        public EdgeSet(FSurveyLine line) : this()
        {
            this.line = line;
            this.flag = 1;
        }
    }

    public partial class FlowSet
    {
        public FlowSet(FSurveyLineManager manager, int flag) : this()
        {
            this.fSurveyLineManager = manager;
            this.line = manager.CurrentLine;
            this.flag = flag;
        }
    }

    public partial class ThresholdSet
    {
        public ThresholdSet(FSurveyLineManager manager, int flag) : this()
        {
            this.fSurveyLineManager = manager;
            this.line = manager.CurrentLine;
            this.flag = flag;
        }
    }

    public partial class CoefficientSet
    {
        /// <summary>
        /// The beam correction of one line; flag 0 shows it read-only.
        /// </summary>
        public CoefficientSet(FSurveyLine line, int flag) : this()
        {
            this.fSurveyLine = line;
            this.enableFlag = flag != 0;
        }
    }
}
