using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceConnect
{
    /// <summary>
    /// The device connection pages (GPS, GPS over the network, sounder, attitude, PPS), each
    /// dialog shown borderless on its own tab. ConnectMainForm keeps it over its client area.
    /// </summary>
    public class ConnectForm : Form
    {
        private TabControl tabDevices;

        public ConnectForm()
        {
            this.tabDevices = new TabControl();
            this.tabDevices.Dock = DockStyle.Fill;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(560, 460);
            this.Name = "ConnectForm";
            this.Controls.Add(this.tabDevices);
            this.AddPage("GPS", new GPSForm());
            this.AddPage("GPS Net", new GPSNetForm());
            this.AddPage("Sounder", new SounderForm());
            this.AddPage("PRH", new PRHForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePRH));
            this.AddPage("PPS", new PPSForm());
        }

        /// <summary>
        /// A form can only be added to a tab page once it is no top-level window; each dialog
        /// keeps its own load and closing handlers, so closing this form closes the pages too.
        /// </summary>
        private void AddPage(string title, Form page)
        {
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            TabPage tab = new TabPage(title);
            tab.Controls.Add(page);
            this.tabDevices.TabPages.Add(tab);
            // Shown once this form has its window, so each page's Load fills its lists before its
            // Shown handler selects in them.
            this.Load += delegate { page.Visible = true; };
            this.FormClosing += delegate { page.Close(); };
        }
    }
}
