/*
 * Declares three public delegate types nested in the partial main form, each taking a single byte
 * array and returning nothing, so any method with that signature can be bound to one of them.
 */
namespace IFlow
{
    using FCollector;
    using FCollector.DataStruct;
    using FCollector.Functions;
    using FCollector.Functions.Collector;
    using FSurvey;
    using FSurvey.Controls;
    using FSurvey.Controls.Data;
    using FSurveyLib;
    using FDeviceConnect.Functions;
    using FDeviceDriver;
    using FDeviceDriver.Driver;
    using HCollector.Functions;
    using ParamManager.Param;
    using System.IO.Ports;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class MainForm : Form
    {
        // Nested Types
        public delegate void SaveGNSSDatas(byte[] data);

        /// <summary>
        /// Shares the byte-array signature of SaveGNSSDatas, but it is a distinct delegate type, so
        /// an instance of one cannot be assigned to the other without wrapping it.
        /// </summary>
        public delegate void SaveiFlowInfoDatas(byte[] data);

        /// <summary>
        /// Code outside the form refers to this type as MainForm.SendSerialPortDatas because it is
        /// nested.
        /// </summary>
        public delegate void SendSerialPortDatas(byte[] data);
    }
}
