using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;

// Helper classes and small windows of the program (namespace IFlow) that its members call but no
// file holds, written from their callers.
namespace IFlow
{
    /// <summary>Numbers of the stop command (set when a line is closed).</summary>
    internal static class API
    {
        /// <summary>How many answers to the stop command are awaited.</summary>
        internal static int StopCmdRetCount;
    }

    /// <summary>Stops the data the connected device is sending (the device the main window keeps in IFlowSys.Device).</summary>
    internal static class DevicesCommunClass
    {
        internal static void StopSend()
        {
            QuadatiaIFlow device = IFlowSys.Device as QuadatiaIFlow;
            if (device != null && device.DataAnalyzer != null && device.Comm != null && device.Comm.IsOpen)
                device.DataAnalyzer.StopSending(device.Comm);
        }
    }

    /// <summary>
    /// Link of the device for a reconnect: release, channel check, connect (0 = connected). Stand-in for the
    /// CAN channel helpers: the device is reached through its own link, so the channel is ready when the link exists.
    /// </summary>
    internal static class CommandAssist
    {
        internal static void DeviceDisConnect(QuadatiaIFlow device)
        {
            if (device.Comm != null && device.Comm.IsOpen)
                device.Comm.Close();
        }

        internal static bool CanChannelCenter(QuadatiaIFlow device)
        {
            return device.Comm != null;
        }

        internal static int DeviceConnect(QuadatiaIFlow device)
        {
            return device.Comm != null && (device.Comm.IsOpen || device.Comm.Open()) ? 0 : -1;
        }
    }

    /// <summary>Screen recording of a survey: this program starts none, so there is nothing to stop.</summary>
    internal static class ScreenShotHelper
    {
        internal static void StopRecording() { }
    }

    /// <summary>The "connecting" window shown on its own thread while the ports are searched.</summary>
    internal sealed class ConnectLoadingWorker
    {
        internal Form connectLoading;
        internal AutoResetEvent loadingReady;

        internal void RunConnectLoading()
        {
            connectLoading = new Form
            {
                Text = "IFlow",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(260, 60),
                ShowInTaskbar = false,
                TopMost = true,
            };
            connectLoading.Controls.Add(new Label { Text = "Connecting...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            connectLoading.Shown += delegate { loadingReady?.Set(); };
            Application.Run(connectLoading);
        }

        internal void CloseLoadingForm()
        {
            if (connectLoading != null && !connectLoading.IsDisposed)
                connectLoading.Close();
        }
    }

    /// <summary>The collection state of the status bar: the survey status by its number.</summary>
    internal enum CollectState { }

    internal static class CollectStateExtensions
    {
        internal static string GetDescription(this CollectState state)
        {
            return ((SurveyStatusType)(int)state).ToString();
        }
    }

    /// <summary>The lines that could not be loaded.</summary>
    internal sealed class LoadExceptionForm : DockContent
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        internal LoadExceptionForm()
        {
            Text = "Load errors";
            Controls.Add(list);
        }

        internal List<string> ErrorLineList
        {
            set
            {
                list.Items.Clear();
                if (value != null)
                    foreach (string line in value)
                        list.Items.Add(line);
            }
        }
    }

    /// <summary>The commands the device is set with (IFlowSys.SendCMD), one a line.</summary>
    internal sealed class CommandLogForm : DockContent
    {
        internal CommandLogForm()
        {
            Text = "Command log";
            TextBox box = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            box.Lines = IFlowSys.SendCMD.ToArray();
            Controls.Add(box);
        }
    }

    /// <summary>The parameters of the current task (IFlowSys.IFowTask.ParaSet).</summary>
    internal sealed class ConfigActiveForm : DockContent
    {
        internal ConfigActiveForm()
        {
            Text = "Current configuration";
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = IFlowSys.IFowTask.ParaSet, ToolbarVisible = false });
        }
    }

    /// <summary>The records of the current line as they are collected (ping number and time).</summary>
    internal sealed class CollectDataForm : DockContent
    {
        internal CollectDataForm()
        {
            Text = "Collected data";
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            Controls.Add(list);
        }
    }

    /// <summary>Asks which kind of PD0 file is taken in; SelectedIndex is the chosen kind.</summary>
    internal sealed class PD0FromSelect : Form
    {
        private readonly ComboBox cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Size = new Size(236, 21) };

        internal PD0FromSelect()
        {
            Text = "PD0";
            cbType.Items.AddRange(new object[] { "PD0", "PD0 (GNSS)" });
            cbType.SelectedIndex = 0;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 44), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(173, 44), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { cbType, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(260, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        internal int SelectedIndex { get { return cbType.SelectedIndex; } }
    }

    public partial class MainForm
    {
        /// <summary>Moves the playback windows to a record index.</summary>
        private sealed class PinPlayBackState
        {
            internal MainForm Owner;
            internal int CurIndex;

            internal void OnPlaybackChanged(object sender, EventArgs e)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is PlayBacks1)
                        ((PlayBacks1)form).CurIndex = CurIndex;
                }
            }
        }
    }
}
