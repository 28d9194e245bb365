using System;
using System.Drawing;
using System.Windows.Forms;
using EncViewer;
using HCollector.Controls;

namespace Survey.Controls
{
    /// <summary>
    /// Lists the chart features a point query found, one row per feature with the chart it came
    /// from; selecting a row tells the owner, which highlights that feature on the chart.
    /// </summary>
    public class MapSearchForm : BalloonWindow
    {
        public delegate void QueResultSelectedHandle(object sender, FeatureQue e);

        public event QueResultSelectedHandle QueResultSelected;

        private readonly ListView listViewResult = new ListView();

        public MapSearchForm(MapQue[] results)
        {
            this.Text = "Search";
            this.ClientSize = new Size(300, 220);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.listViewResult.Dock = DockStyle.Fill;
            this.listViewResult.View = View.Details;
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.MultiSelect = false;
            this.listViewResult.Columns.Add("Feature", 160);
            this.listViewResult.Columns.Add("Chart", 120);
            this.listViewResult.SelectedIndexChanged += new EventHandler(listViewResult_SelectedIndexChanged);
            this.Controls.Add(this.listViewResult);

            // A null result (no chart answered) leaves the list empty.
            if (results == null) return;
            foreach (MapQue map in results)
            {
                if (map == null || map.Features == null) continue;
                foreach (FeatureQue feature in map.Features)
                {
                    ListViewItem item = new ListViewItem(new string[] { feature.Name, map.MapName });
                    item.Tag = feature;
                    this.listViewResult.Items.Add(item);
                }
            }
        }

        private void listViewResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewResult.SelectedItems.Count == 0 || this.QueResultSelected == null)
                return;
            this.QueResultSelected(this, (FeatureQue)this.listViewResult.SelectedItems[0].Tag);
        }
    }
}
