using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Kind of survey boat the quick project collects from (DataAcquire setting).
    /// </summary>
    public enum CollectionType
    {
        CSMALLT_VESSEL = 0,
        CLARGE_VESSEL = 1,
        CINTELLGEN_VESSEL = 2
    }

    /// <summary>
    /// Queries the command set sends to the device and answers to.
    /// </summary>
    public enum IFlowCMDType
    {
        /// <summary>the device's current measurement number (MS)</summary>
        GetMS
    }

    /// <summary>
    /// How sure a measurement-number reply is: read while measuring (may lag a few numbers) or from
    /// a confirmed block.
    /// </summary>
    public enum IFlowTimingMsMode
    {
        Transient,
        ConfirmedBlock
    }

    /// <summary>
    /// A measurement-number reply of the device.
    /// </summary>
    public class IFlowTimingMsResponse
    {
        public int MS;
        public IFlowTimingMsMode Mode;
    }

    /// <summary>
    /// Settings and the query link of the quick-project window (FProjectTask.QuickProject).
    /// </summary>
    public partial class iFlowSendCMD
    {
        /// <summary>
        /// The sensor-depth setting command ("*SET,S,D,...").
        /// </summary>
        public string SetValue { get; set; } = "";

        /// <summary>
        /// Boat kind (CollectionType) and whether collecting starts at once (1) or not (0).
        /// </summary>
        public int iDataAcquire { get; set; }
        public int iStartCollect { get; set; }

        private string captionText = "";

        /// <summary>
        /// The text kept for the window caption (the previous file's settings command).
        /// </summary>
        public void SetCaptionText(string text) { captionText = text ?? ""; }
        public string GetCaptionText() { return captionText; }

        /// <summary>
        /// State of the query flow; reset to InitState before a query is sent.
        /// </summary>
        public FDeviceDriver.DeviceState FlowState { get; set; } = FDeviceDriver.DeviceState.InitState;

        /// <summary>
        /// The last reply of the device to a query (null until one is handed in with
        /// SetIFlowResponse; ResetIFlowReceiveStats clears it).
        /// </summary>
        public object IFlowResponse { get; private set; }

        /// <summary>
        /// Bytes received since the last reset.
        /// </summary>
        public long ReceivedByteCount { get; private set; }

        /// <summary>
        /// Device lines logged since the last query was sent.
        /// </summary>
        public List<string> DeviceLog { get; } = new List<string>();

        public void SetIFlowResponse(object response) { IFlowResponse = response; }

        public void ApplyPulseStatsFromBatch(byte[] batch)
        {
            ReceivedByteCount += batch == null ? 0 : batch.Length;
        }

        public void ResetIFlowReceiveStats()
        {
            ReceivedByteCount = 0;
            IFlowResponse = null;
        }

        /// <summary>
        /// Puts the heading setting command, when one is set, into the command list.
        /// </summary>
        public void ApplyHeadDirectionSettingMainThread()
        {
            SendCmd(Heading);
        }

        public void ClearDeviceLogAfterIFlowSend()
        {
            DeviceLog.Clear();
        }

        /// <summary>
        /// Sends a query to the connected device (IFlowSys.Device) over its open link; false when
        /// there is none. The two values are the query's arguments (GetMS takes none).
        /// </summary>
        public bool SendIFlowCmd(IFlowCMDType type, double value1, double value2, bool log)
        {
            FDeviceDriver.QuadatiaIFlow device = IFlowSys.Device as FDeviceDriver.QuadatiaIFlow;
            if (device == null || device.Comm == null || !device.Comm.IsOpen)
                return false;
            string command = type == IFlowCMDType.GetMS ? "MS" : type.ToString();
            device.Comm.WriteLine(command);
            if (log)
                DeviceLog.Add(command);
            FlowState = FDeviceDriver.DeviceState.Sending;
            return true;
        }
    }
}
