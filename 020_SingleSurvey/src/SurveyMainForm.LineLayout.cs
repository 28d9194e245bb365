using System.Windows.Forms;
using Collector;
using PlanLine.FunctionClass;
using Survey;
using Survey.Controls;
using SurveyLib;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 打开指定线型的布设窗体: 新建基线，窗体容器收点，完成后由 BaseForm 的 lineSetForm_DataChangeEventHander 存入
        /// (as the plan-line window of 039 does it)
        /// </summary>
        private void ShowLineLayouForm(DrawLineOperation lineOperation)
        {
            if (!CloseCurrentToolForm())
                return;
            BaseLine line = new BaseLineFactory().CreateBaseLine(lineOperation);
            if (line == null)
                return;
            line.lineNum = planLineLayer.PlanManager.FindAvailableIndex();
            line.lineName = Properties.Resources.StringBaseLine + (line.lineNum + 1).ToString();
            line.coordLayer = chartLayersViewer.CoordinateLayer;
            editBaseLine = line;

            planDrawform = (PlanDrawForm)line.CreateLineForm();
            planDrawform.CreateNewLine = true;
            planDrawform.AutoSize = true;
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(layoutPlanLineForm_LinePointsChanged);
            planDrawform.DataChangeEventHander += new System.EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            planDrawform.FormClosed += new FormClosedEventHandler(planDrawform_FormClosed);

            formContainer = new DrawPLContainer();
            formContainer.ChildForm = planDrawform;
            formContainer.LinePointAdd += new DrawPLContainer.LinePointAddHandler(planDrawform.AddPoint);
            formContainer.LinePointsAddComplete += new DrawPLContainer.LinePointsAddCompleteHandler(planDrawform.Save);
            formContainer.FormClosing += new FormClosingEventHandler(formContainer_FormClosing);
            formContainer.FormClosed += new FormClosedEventHandler(layoutPlanLineForm_FormClosed);
            formContainer.Owner = this;
            currentToolForm = planDrawform;

            LineLayoutLayer_Init();
            chartLayersViewer.CurrentOperation = Operation.Zoom_mode;
            formContainer.Show();
        }
    }
}
