using System;
using System.Windows.Forms;
using Collector;
using SurveyLib;

namespace Survey.Controls
{
    public partial class CoordInputForm
    {
        /// <summary>The grid north/east the dialog opens with.</summary>
        public void SetCoord(PointXY pt)
        {
            this.pos = pt;
        }
    }

    public partial class LineToolForm
    {
        /// <summary>The tool window floats over the chart form that edits the line.</summary>
        public void Init(Form owner)
        {
            this.Owner = owner;
        }
    }

    public partial class PlanDrawForm
    {
        /// <summary>The pointer moved over the chart while drawing; a form that shows it overrides this.</summary>
        public virtual void StationMove(PointXY pos)
        {
        }
    }

    public partial class CommonLineSetForm
    {
        /// <summary>Edits the given plan line.</summary>
        public CommonLineSetForm(BaseLine line)
        {
            InitializeComponent();
            this.baseline = line;
            UpdateUI(line);
        }
    }

    internal partial class DrawPlanLine
    {
        /// <summary>A double click ends the line: it is saved as the Save button does.</summary>
        public void EndDraw()
        {
            buttonSave_Click(this, EventArgs.Empty);
        }
    }
}
