/*
 * Handles the form's Load event by giving every infoViewer1 item the Text status, then calling
 * loadOnce.
 */
using FCollector;
using FCollector.DataStruct;
using System;
using System.Windows.Forms;
using Collector;

namespace FSurvey
{
    public partial class ParameterForm : FCollector.Controls.BaseInfoViewer
    {


        void ParameterForm_Load(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.infoViewer1.Items.Count; i++)
            {
                this.infoViewer1.SetStatus(i, FCollector.DataStruct.EndViewType.Text);
            }

            // Runs after the loop, so any items that loadOnce adds are not set to Text here.
            loadOnce();
           

        }
    }
}
