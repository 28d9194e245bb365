using System.Collections.Generic;
using System.Windows.Forms;
using FDeviceDriver;
using HCollector.DataSturct;
using solteRio.DataPut;

namespace IFlow
{
    // More fields the form's members use that neither copy declares (see MainForm.Fields.cs).
    public partial class MainForm
    {
        // the attitude views (InitAttitudeForms / the profile menu items)
        private FSurvey.Controls.CompassForm compassForm;
        private FSurvey.Controls.PitchRollForm pitchRollForm;
        private FSurvey.Controls.VelForm velForm;
        private FSurvey.Controls.FlowForm flowForm;
        private FSurvey.Controls.TemperatureForm temperatureForm;

        // serial outputs, one per port of the output settings (same index): the settings form has three ports
        private OutDataPort[] outDataPorts = new OutDataPort[3];
        private SerialOutput[] OutputDevice = new SerialOutput[3];

        // GNSS bytes kept for the next ping
        private List<byte> gnssBuffer = new List<byte>();

        // attitude and sounder settings (device type listed in the device info)
        private PRHDevice mruSeting = new PRHDevice();
        private SounderDevice sounderSetting = new SounderDevice();

        // "Status.StatusText": the device state label of the status bar
        private MainForm Status { get { return this; } }
        private ToolStripStatusLabel StatusText { get { return tssEquipmentState; } }
    }
}
