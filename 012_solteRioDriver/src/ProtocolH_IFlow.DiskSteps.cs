/*
 * Each nested step drives one disk-phase exchange of the owning flow: it sets Flow.State to the
 * matching Disk_ value, writes one or more commands through Communication, and then blocks on the
 * flow's shared autoEvent. Flow and Communication must be assigned before Run is called. The steps
 * pass data only through fields on the flow, such as fileName, fileSize, curSize, dataCache and
 * curMTCMD, which the file-request steps reset before each request.
 */
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using QUADATIA.CommunicationLibrary;

using iHCollector.DataStruct;
using iHCollector.Functions;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        #region 选择文件
        private sealed class StorageQueryStep
        {
            public ProtocolH_IFlow Flow;
            public ICommunication Communication;

            internal void Run()
            {
                Flow.State = HDeviceState.Disk_StorageQuery;

                Communication.Write("<2370>");

                // WaitOne has no timeout, so Run keeps the calling thread blocked until something
                // sets autoEvent.
                Flow.autoEvent.WaitOne();
            }
        }
        #endregion

        #region 查询文件目录
        private sealed class FileQueryStep
        {
            public ProtocolH_IFlow Flow;
            public ICommunication Communication;

            internal void Run()
            {
                Flow.State = HDeviceState.Disk_FileQuery;

                Communication.Write(LocalizedStrings.Strings.ol99ukmDA(220));
                Flow.SendingStrs(new string[] { "<2382>" }, 0);

                Flow.autoEvent.WaitOne();
            }
        }
        #endregion

        #region 请求文件
        private sealed class DataSendingStep
        {
            public string[] fileNames;
            public ProtocolH_IFlow Flow;
            public ICommunication Communication;

            internal void Run()
            {
                // An empty array sends nothing and returns without waiting.
                if (fileNames.Length > 0)
                {
                    List<string> reqCmds = new List<string>();

                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        string cmdValue = fileNames[i];

                        // Only names exactly 11 characters long become requests, and any others
                        // are skipped without notice. For an 11-character name N, the list holds
                        // "<" + N, and the write below sends "<" + N + ">".
                        if (cmdValue.Length == 11)
                        {
                            reqCmds.Add("<" + cmdValue);
                        }
                    }

                    // Files are requested one at a time. Per-file state is cleared and curMTCMD is
                    // set before each write, and the loop waits on autoEvent before taking the
                    // next request.
                    while (reqCmds.Count > 0)
                    {
                        Flow.State = HDeviceState.Disk_DataSending;
                        Flow.fileName = "";
                        Flow.fileSize = 0;
                        Flow.curSize = 0;
                        Flow.dataCache.Clear();
                        Flow.curMTCMD = reqCmds[0];

                        Communication.Write(reqCmds[0] + ">");
                        Flow.SendingStrs(new string[] { reqCmds[0] }, 0);
                        reqCmds.RemoveAt(0);

                        Flow.autoEvent.WaitOne();
                    }
                }
            }
        }
        #endregion

        #region 请求全部文件
        private sealed class AllDataSendingStep
        {
            public ProtocolH_IFlow Flow;
            public ICommunication Communication;

            internal void Run()
            {
                Flow.State = HDeviceState.Disk_AllDataSending;
                Flow.fileName = "";
                Flow.fileSize = 0;
                Flow.curSize = 0;
                // Unlike the per-file step, this step also resets fileNumber to 0.
                Flow.fileNumber = 0;
                Flow.dataCache.Clear();

                Communication.Write("<2384>");
                Flow.SendingStrs(new string[] { "<2384>" }, 0);

                Flow.autoEvent.WaitOne();
            }
        }
        #endregion

        #region 选择连接文件，打开文件
        private sealed class OpenDiskStep
        {
            public ProtocolH_IFlow Flow;
            public ICommunication Communication;

            internal void Run()
            {
                // A half-second pause comes before the state change and the open command.
                Thread.Sleep(500);

                Flow.State = HDeviceState.Disk_Open;
                Communication.WriteLine("AT^FOPEN=\"load\"");

                // A CurrentLanguage of 0 picks one localized log prefix, and any other value picks
                // the other. The prefix is joined to the exact command text that was sent.
                string logPrefix = FCollector.DataStruct.IFlowSys.CurrentLanguage == 0
                    ? LocalizedStrings.Strings.ol99ukmDA(882)
                    : LocalizedStrings.Strings.ol99ukmDA(870);
                FCollector.Functions.LogFunction.Log(logPrefix + "AT^FOPEN=\"load\"");

                Flow.autoEvent.WaitOne();
            }
        }
        #endregion
    }
}
