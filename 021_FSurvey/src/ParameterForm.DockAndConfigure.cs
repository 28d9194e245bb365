/*
 * Reacts to two events: hiding the docked form runs the menu callback, and an accepted configure
 * dialog replaces the selection and reloads the parameters.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FSurvey.Controls;
using System;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class ParameterForm : BaseInfoViewer
    {
        private void ParameterForm_DockStateChanged(object sender, EventArgs e)
        {
            if (IsHidden)
                ChangeMenuView.Invoke();
        }
       
        private void tsbConfigure_Click(object sender, EventArgs e)
        {
            StatuConfigure statuConfigure = new StatuConfigure();
            statuConfigure.showSurface = showSurface;
            statuConfigure.SelectedInfo = SelectedInfo;
            // Cancelling leaves the current selection and the shown parameters unchanged.
            if (statuConfigure.ShowDialog(this) == DialogResult.OK)
            {
                SelectedInfo = statuConfigure.SelectedInfo;
                RefrashPramsInfos();
            }
        }
    }
}
