using System.Drawing;
using System.Windows.Forms;
using FCollector.Controls;
using FCollector.DataStruct;

namespace FSurvey
{
    /// <summary>
    /// Row set-up the parameter window asks of its InfoViewer: a row with its unit in the unit
    /// column and a background colour given as an HTML colour text (e.g. "#F7EF9C").
    /// </summary>
    internal static class InfoViewerRows
    {
        /// <summary>
        /// Adds info as a row (ungrouped when groupName is empty), with unit in the third column.
        /// </summary>
        internal static void SetBaseInfo(this InfoViewer viewer, InfoDataStruct info, string groupName, string unit, string backColor)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                viewer.AddData(info);
            }
            else
            {
                viewer.AddData(info, groupName, groupName);
            }
            foreach (ListViewItem item in viewer.Items)
            {
                if (item.Tag == info)
                {
                    item.SubItems[2].Text = unit;
                    item.BackColor = ColorTranslator.FromHtml(backColor);
                }
            }
        }

        /// <summary>
        /// Sets how entry index shows its value; with EndViewType.Text (the only kind this viewer
        /// draws) the value column shows the entry's value as plain text.
        /// </summary>
        internal static void SetStatus(this InfoViewer viewer, int index, EndViewType viewType)
        {
            ListViewItem item = viewer.Items[index];
            InfoDataStruct info = item.Tag as InfoDataStruct;
            if (viewType == EndViewType.Text && info != null)
            {
                item.SubItems[1].Text = info.Value;
            }
        }
    }
}
