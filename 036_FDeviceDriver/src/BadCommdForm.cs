/*
 * Form that, when loaded, joins every entry of the shared bad-command list into one label, each
 * followed by a CRLF line break; an empty list leaves the label empty.
 */
using System;
using System.Windows.Forms;

namespace FDeviceDriver
{
    public partial class BadCommdForm : Form
    {
        public BadCommdForm()
        {
            InitializeComponent();
        }

        private void BadCommdForm_Load(object sender, EventArgs e)
        {
            this.ShowIcon = false;
            string badCommands = "";
            foreach (var item in FCollector.DataStruct.IFlowSys.BadCommdList)
            {
                badCommands = badCommands + item + "\r\n";
            }
            lblbadcommdvalue.Text = badCommands;
        }
    }
}
