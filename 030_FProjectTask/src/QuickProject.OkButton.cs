/*
 * Validates the quick-project dialog, then copies its edge, water-level and distance settings into
 * the shared IFlowSys state, in a way that depends on iFlowSoftType. It then builds a custom
 * command list, saves the command parameters and the project file, notifies projectCreateHandler
 * and closes the dialog with OK. The shared state is written before any save, so a failed SaveFile
 * still leaves those values changed.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace FProjectTask
{
    public partial class QuickProject : Form
    {
        /// <summary>
        /// Async void, so the form keeps handling events while GetNextMsNumAsync is awaited, and
        /// later steps run after it completes.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            // A fixed section cannot be used until a section table has been loaded.
            if (IFlowSys.IsFixedSection && IFlowSys.dataTableSection == null)
            {
                MessageBox.Show(Resources.strSectionSet);
                return;
            }
            // A zero transducer depth needs confirmation, and any answer other than Yes leaves the
            // dialog open. A null resource is passed as an empty message.
            if (nudTransducerDepthSet.Value == decimal.Zero
                && MessageBox.Show(Resources.strTransducerDepthSet ?? "", Resources.StringTip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (iFlowSoftType == 0)
            {
                // Empty or non-numeric text leaves the dialog open with a message.
                if (!int.TryParse(txtNum.Text, out int pingNum))
                {
                    MessageBox.Show("Please enter a valid number.", Resources.StringTip, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNum.Focus();
                    return;
                }
                // The one parsed value feeds both PingNum and Sidenum.
                IFlowSys.PingNum = pingNum;
                IFlowSys.IFowTask.ParaSet.Sidenum = pingNum;
                // Index 1 keeps the start/end order and any other index swaps the water levels.
                // For example, with start 10.5, end 11.0 and index 0, curWaterLevel becomes [11.0,
                // 10.5]. Distances are not swapped.
                if (cmbStartEdge.SelectedIndex == 1)
                {
                    IFlowSys.IFowTask.ParaSet.Leftstart = 1;
                    IFlowSys.curWaterLevel[0] = (float)numStartWaterLevel.Value;
                    IFlowSys.curWaterLevel[1] = (float)numEndWaterLevel.Value;
                }
                else
                {
                    IFlowSys.IFowTask.ParaSet.Leftstart = 0;
                    IFlowSys.curWaterLevel[0] = (float)numEndWaterLevel.Value;
                    IFlowSys.curWaterLevel[1] = (float)numStartWaterLevel.Value;
                }
                // Reads the controls' Text here, where the other branch reads Value.
                IFlowSys.IFowTask.ParaSet.Dist[0] = float.Parse(numStartDist.Text);
                IFlowSys.IFowTask.ParaSet.Dist[1] = float.Parse(numEndDist.Text);
                IFlowSys.LastEdgeValue = 2;
            }
            else if (iFlowSoftType == 1)
            {
                // Leftstart takes the selected index directly rather than a mapped 0 or 1.
                IFlowSys.IFowTask.ParaSet.Leftstart = cmbStartEdge.SelectedIndex;
                IFlowSys.DischargeMethod = cbFlowCaculate.SelectedIndex;
                if (cmbStartEdge.SelectedIndex == 1)
                {
                    IFlowSys.curWaterLevel[0] = (float)numStartWaterLevel.Value;
                    IFlowSys.curWaterLevel[1] = (float)numEndWaterLevel.Value;
                }
                else
                {
                    IFlowSys.curWaterLevel[0] = (float)numEndWaterLevel.Value;
                    IFlowSys.curWaterLevel[1] = (float)numStartWaterLevel.Value;
                }
                IFlowSys.IFowTask.ParaSet.Dist[0] = (float)numStartDist.Value;
                IFlowSys.IFowTask.ParaSet.Dist[1] = (float)numEndDist.Value;
                IFlowSys.EdgeDepth[0] = (float)numStartDepth.Value;
                IFlowSys.EdgeDepth[1] = (float)numEndDepth.Value;
                IFlowSys.VerticalAlpha[0] = (float)numStartType.Value;
                IFlowSys.VerticalAlpha[1] = (float)numEndType.Value;
                IFlowSys.LastEdgeValue = 2;
            }
            // commandText is only written through WriteValue, while commandLines becomes
            // CustomCMD.
            string commandText = Localization.ResourceLookup.ol99ukmDA(6032);
            List<string> commandLines = new List<string>();
            commandLines.Add(Localization.ResourceLookup.ol99ukmDA(19850));
            commandLines.Add(Localization.ResourceLookup.ol99ukmDA(19860));
            // ED, EZ and EV are each added only when they differ, by exact Equals, from their
            // looked-up comparison string.
            if (!iflowSendCMD.ED.Equals(Localization.ResourceLookup.ol99ukmDA(6150)))
            {
                commandLines.Add(iflowSendCMD.ED);
            }
            if (!iflowSendCMD.EZ.Equals(Localization.ResourceLookup.ol99ukmDA(19870)))
            {
                commandLines.Add(iflowSendCMD.EZ);
            }
            if (!iflowSendCMD.EV.Equals(Localization.ResourceLookup.ol99ukmDA(6176)))
            {
                commandLines.Add(iflowSendCMD.EV);
            }
            int msNum = await GetNextMsNumAsync();
            // The number is zero-padded to three digits, so 7 gives "007" and 1234 stays "1234".
            // It is stored in MS and also appended to the list.
            string msText = Localization.ResourceLookup.ol99ukmDA(19606) + msNum.ToString().PadLeft(3, '0');
            iflowSendCMD.MS = msText;
            commandLines.Add(msText);
            commandLines.Add(Localization.ResourceLookup.ol99ukmDA(19892));
            WriteValue(commandText);
            IFlowSys.IFowTask.measureSiteInfo.MeasureDate = DateTime.Now.Date.ToString(Localization.ResourceLookup.ol99ukmDA(19900));
            // CustomCMD is set before the parameters are saved under the application's startup
            // folder.
            IFlowSys.SendCMD.CustomCMD = commandLines.ToArray();
            IFlowSys.IFowTask.SaveCommdParam(Application.StartupPath + Localization.ResourceLookup.ol99ukmDA(3644));
            // When SaveFile returns false, the dialog stays open without notifying or setting the
            // flag.
            if (!SaveFile())
            {
                return;
            }
            if (projectCreateHandler != null)
            {
                projectCreateHandler();
            }
            // Setting DialogResult closes a modally shown form with OK.
            IFlowSys.QuickProjectFlag = 1;
            DialogResult = DialogResult.OK;
        }
    }
}
