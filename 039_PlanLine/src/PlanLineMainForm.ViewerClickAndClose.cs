/*
 * Handles mouse events on the chart layers viewer and cleans up after the plan drawing form. A
 * left double-click opens the plan drawing form during plan drawing, or calls CloseForms during
 * map drawing. Entering the viewer aborts other operations.
 */
using Collector;
using Survey;
using System;
using System.Windows.Forms;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        private void chartLayersViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (chartLayersViewer.CurrentOperation == Operation.PlanDraw)
            {
                ShowPlanDrawform();
                return;
            }
            // Any operation other than plan or map drawing ignores the double-click.
            if (chartLayersViewer.CurrentOperation != Operation.MapDraw)
            {
                return;
            }
            CloseForms();
        }

        private void chartLayersViewer_MouseEnter(object sender, EventArgs e)
        {
            // Entering the map view aborts any operation in progress other than plan or map drawing,
            // so a double-click can still act on those.
            if (chartLayersViewer.CurrentOperation != Operation.PlanDraw && chartLayersViewer.CurrentOperation != Operation.MapDraw)
            {
                chartLayersViewer.AbortOperation();
            }
        }

        private void planDrawform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the reference so the closed form is no longer held.
            planDrawform = null;
        }
    }
}
