using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace Survey.Controls
{
    /// <summary>
    /// Tool panel of the chart library: lists the charts the map manager holds, moves the view to
    /// the chart picked (double click) and opens the chart display settings.
    /// </summary>
    public class ChartMapsForm : Form
    {
        private readonly Mariner.MapManager mapManager;
        private readonly Mariner.ParamGather mapParams;
        private readonly ListView listViewMaps = new ListView();
        private readonly Button buttonSetting = new Button();

        public ChartMapsForm(Mariner.MapManager manager, Mariner.ParamGather param)
        {
            this.mapManager = manager;
            this.mapParams = param;
            this.Text = "Charts";
            this.ClientSize = new Size(320, 200);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            // The form opens at whatever Location the caller sets.
            this.StartPosition = FormStartPosition.Manual;

            this.listViewMaps.Dock = DockStyle.Fill;
            this.listViewMaps.View = View.Details;
            this.listViewMaps.FullRowSelect = true;
            this.listViewMaps.Columns.Add("Chart", 200);
            this.listViewMaps.Columns.Add("Scale", 90);
            this.listViewMaps.DoubleClick += new EventHandler(listViewMaps_DoubleClick);

            this.buttonSetting.Text = "Settings";
            this.buttonSetting.Dock = DockStyle.Bottom;
            this.buttonSetting.Click += new EventHandler(buttonSetting_Click);

            // Docking lays out the last added control first. So the button keeps its bottom strip
            // and the list fills the rest.
            this.Controls.Add(this.listViewMaps);
            this.Controls.Add(this.buttonSetting);

            // The handler is removed in OnFormClosed, so the manager stops refilling a closed
            // form. With no manager, the list stays empty.
            if (this.mapManager != null)
                this.mapManager.MapLibChangedEvent += new Mariner.MapManager.MapLibChangedHandle(FillMaps);
            FillMaps(this.mapManager != null ? this.mapManager.GetMaps() : new MapInfo[0]);
        }

        private void FillMaps(MapInfo[] maps)
        {
            this.listViewMaps.Items.Clear();
            foreach (MapInfo map in maps)
            {
                ListViewItem item = new ListViewItem(new string[] { map.Name, map.Scale.ToString() });
                // A double click reads the MapInfo back from Tag.
                item.Tag = map;
                this.listViewMaps.Items.Add(item);
            }
        }

        private void listViewMaps_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewMaps.SelectedItems.Count == 0 || this.mapManager == null)
                return;
            this.mapManager.ViewTo((MapInfo)this.listViewMaps.SelectedItems[0].Tag);
        }

        private void buttonSetting_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form on close; the using block does.
            using (MapSettingForm form = new MapSettingForm(this.mapParams))
            {
                form.ShowDialog(this);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.mapManager != null)
                this.mapManager.MapLibChangedEvent -= new Mariner.MapManager.MapLibChangedHandle(FillMaps);
            base.OnFormClosed(e);
        }
    }
}
