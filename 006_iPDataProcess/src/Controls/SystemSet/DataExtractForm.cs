/*
 * Shows three child forms, all built with the same manager, as borderless forms inside the pages
 * of one tab control, and opens on the tab picked by a page index. The two-argument constructor
 * chains to the parameterless one, so the tab pages exist before InitializeDataExtract adds the
 * child forms to them.
 */
using System.Windows.Forms;
using FCollector;
using iPCollector;
using iPCollector.DataStruct;

namespace iPDataProcess.Controls.SystemSet
{
    public partial class DataExtractForm : Form
    {
        /// <summary>
        /// Passed unchanged to each child form; with the parameterless constructor it stays null
        /// and no child forms are created.
        /// </summary>
        brateZaManager manager;
        private VelExtractForm velExtract;
        private DepthExtractForm depthExtract;
        private DataAverageForm dataAverage;
        private int pageIndex;

        public DataExtractForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// pageIndex: 0 velocity extraction, 1 depth extraction, 2 averages.
        /// </summary>
        public DataExtractForm(brateZaManager manager, int pageIndex) : this()
        {
            this.manager = manager;
            this.pageIndex = pageIndex;
            InitializeDataExtract();
        }

        private void InitializeDataExtract()
        {
            velExtract = new VelExtractForm(manager);
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; otherwise the Add call throws.
            velExtract.TopLevel = false;
            velExtract.FormBorderStyle = FormBorderStyle.None;
            velExtract.Visible = true;

            depthExtract = new DepthExtractForm(manager);
            depthExtract.TopLevel = false;
            depthExtract.FormBorderStyle = FormBorderStyle.None;
            depthExtract.Visible = true;

            dataAverage = new DataAverageForm(manager);
            dataAverage.TopLevel = false;
            dataAverage.FormBorderStyle = FormBorderStyle.None;
            dataAverage.Visible = true;

            tabVel.Controls.Add(velExtract);
            tabDepth.Controls.Add(depthExtract);
            tabAverage.Controls.Add(dataAverage);
            // Mono's modal loop disables every form open before it, the pages too: they are enabled once shown.
            Shown += (s, e) => { velExtract.Enabled = depthExtract.Enabled = dataAverage.Enabled = true; };

            // Any other value, such as 3 or -1, leaves the designer's SelectedIndex 0, which is
            // tabVel.
            if (pageIndex == 0)
            {
                tabDataExtract.SelectedTab = tabVel;
            }
            else if (pageIndex == 1)
            {
                tabDataExtract.SelectedTab = tabDepth;
            }
            else if (pageIndex == 2)
            {
                tabDataExtract.SelectedTab = tabAverage;
            }
        }
    }
}
