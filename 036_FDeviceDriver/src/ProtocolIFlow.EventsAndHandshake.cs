/*
 * Exposes the protocol's notifications as custom events whose add and remove accessors update
 * private delegate fields through compare-and-swap loops, so concurrent subscribers never
 * overwrite each other. It also runs handshake and device-info reads on a worker thread held in
 * the shared backThread field, which each start replaces. Handshake clears the success flag, waits
 * briefly for any previous thread, starts a HandshakeState thread, then blocks up to two seconds
 * and returns the flag. The two ReadDeviceInfo methods abort any existing thread instead of
 * waiting, start their worker and return at once.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using HCollector;
using QUADATIA.CommunicationLibrary;
using DeviceDriver;
using static FCollector.DataStruct.IFlowSys;
using static System.Net.WebRequestMethods;

namespace FDeviceDriver
{
    public partial class ProtocolIFlow : Protocol<FCollector.DataStruct.ADPInfo>
    {
        #region Send Event
        /// <summary>
        /// Each event forwards to the helpers below with its own backing field, and the names
        /// differ: OnDataOutput stores into completedHandler, ReturnSNReadingInfo into DataReceived
        /// and OnUpdataDeviceInfos into HandshakeCompleted.
        /// </summary>
        public event Action OnDataOutput
        {
            add { SubscribeHandler(ref completedHandler, value); }
            remove { UnsubscribeHandler(ref completedHandler, value); }
        }
        public event Action<string> OnDataOutputFPGA
        {
            add { SubscribeHandler(ref dataOutputFpgaHandler, value); }
            remove { UnsubscribeHandler(ref dataOutputFpgaHandler, value); }
        }
        #endregion

        #region Receive Event
        public event Action<bool> OnBaudRateDisplay
        {
            add { SubscribeHandler(ref BaudRateChanged, value); }
            remove { UnsubscribeHandler(ref BaudRateChanged, value); }
        }
        public event Action<string, bool> OnCommSettingReturnInfo
        {
            add { SubscribeHandler(ref commSettingReturnHandler, value); }
            remove { UnsubscribeHandler(ref commSettingReturnHandler, value); }
        }
        public event Action<string> OnLogInfo
        {
            add { SubscribeHandler(ref LogMessage2, value); }
            remove { UnsubscribeHandler(ref LogMessage2, value); }
        }
        public event Action<string, bool> OnBeamCorrect
        {
            add { SubscribeHandler(ref beamCorrectHandler, value); }
            remove { UnsubscribeHandler(ref beamCorrectHandler, value); }
        }
        public event Action<byte[]> OnBeamMatrixCorrectData
        {
            add { SubscribeHandler(ref beamMatrixCorrectDataHandler, value); }
            remove { UnsubscribeHandler(ref beamMatrixCorrectDataHandler, value); }
        }
        public event Action<bool> ReturnStopSendingInfo
        {
            add { SubscribeHandler(ref ResetResultChanged, value); }
            remove { UnsubscribeHandler(ref ResetResultChanged, value); }
        }
        public event Action<string, bool> ReturnSNReadingInfo
        {
            add { SubscribeHandler(ref DataReceived, value); }
            remove { UnsubscribeHandler(ref DataReceived, value); }
        }

        public event Action OnUpdataDeviceInfos
        {
            add { SubscribeHandler(ref HandshakeCompleted, value); }
            remove { UnsubscribeHandler(ref HandshakeCompleted, value); }
        }
        public event Action<string, string> OnReceivedDevCheckResult
        {
            add { SubscribeHandler(ref devCheckResultHandler, value); }
            remove { UnsubscribeHandler(ref devCheckResultHandler, value); }
        }
        public event Action<string, string> OnReceivedDevAllCheckResult
        {
            add { SubscribeHandler(ref devAllCheckResultHandler, value); }
            remove { UnsubscribeHandler(ref devAllCheckResultHandler, value); }
        }
        public event Action<string> OnReceivedDevCheckErr
        {
            add { SubscribeHandler(ref devCheckErrHandler, value); }
            remove { UnsubscribeHandler(ref devCheckErrHandler, value); }
        }
        public event Action<bool> OnOpenDiskDisplay
        {
            add { SubscribeHandler(ref openDiskDisplayHandler, value); }
            remove { UnsubscribeHandler(ref openDiskDisplayHandler, value); }
        }

        /// <summary>
        /// Snapshots the field, builds the combined delegate and installs it only if the field
        /// still equals the snapshot. Otherwise CompareExchange returns the newer value, which
        /// becomes the snapshot for a retry. Example: threads A and B both read null, A installs
        /// its handler, B's exchange returns A instead of null, so B loops and installs A+B.
        /// </summary>
        private static void SubscribeHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // The casts pass through object because T is only constrained to class. Combining
                // with a null previous yields value itself.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Same retry loop using Delegate.Remove: removing a handler that isn't subscribed leaves
        /// the list unchanged, and removing the last one sets the field to null.
        /// </summary>
        private static void UnsubscribeHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            } while (current != previous);
        }
        #endregion


        #region BackThread

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Handshake(ICommunication com)
        {
            // The state object carries this instance and the channel into the thread entry point,
            // since ThreadStart takes no arguments.
            var state = new HandshakeState();
            state.Owner = this;
            state.Communication = com;
            // Cleared before the new thread starts, so a true left by an earlier handshake can't
            // be returned for this one.
            _isHandshakeSuccess.Value = false;
            // Waits up to one second for a previous thread before its reference is dropped.
            StopBackgroundThread();
            backThread = new Thread(new ThreadStart(state.RunHandshake));
            ConfigureAndStartThread();
            // Chooses one of two string-table entries depending on whether CurrentLanguage is 0,
            // then appends a third entry.
            FCollector.Functions.LogFunction.Log(string.Concat(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(592) : StringResources.StringTable.ol99ukmDA(580), StringResources.StringTable.ol99ukmDA(604)));
            // Blocks the caller for at most two seconds. If the handshake runs longer, the flag is
            // read as it stands then and the thread keeps running in the background.
            backThread.Join(2000);

            return _isHandshakeSuccess.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopBackgroundThread()
        {
            if (backThread != null)
            {
                try
                {
                    // The join is bounded, so a thread still running after one second is not
                    // stopped. It is only forgotten.
                    backThread.Join(1000);
                    FCollector.Functions.LogFunction.Log("backThread trying to abort");
                }
                catch (Exception ex)
                {
                    FCollector.Functions.LogFunction.Log("backThread Stop error:" + ex.Message);
                }
                finally
                {
                    // Runs even if the join throws, so the field is always free for the caller to
                    // assign the next thread.
                    backThread = null;
                }
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureAndStartThread()
        {
            // Copying both cultures makes the worker format values and pick localized resources
            // the same way as the calling thread.
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            // A background thread does not keep the process alive when the foreground threads end.
            backThread.IsBackground = true;
            backThread.Start();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadDeviceInfo(ICommunication com)
        {
            var worker = new DeviceInfoWorker();
            worker.Owner = this;
            worker.Communication = com;
            // Unlike Handshake, a running thread is aborted outright rather than joined, so a
            // handshake in progress is cut off.
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.RunDeviceInfo));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
            // The method returns right after starting the worker and logging. Nothing here waits
            // for or reports the read's result.
            FCollector.Functions.LogFunction.Log(string.Concat(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(592) : StringResources.StringTable.ol99ukmDA(580), StringResources.StringTable.ol99ukmDA(604)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadDeviceInfo1(ICommunication com)
        {
            // Identical to ReadDeviceInfo except that the thread runs a NotifyWorker's
            // RunDeviceInfo.
            var worker = new NotifyWorker();
            worker.Owner = this;
            worker.Communication = com;
            if (backThread != null)
            {
                backThread.Abort();
                backThread = null;
            }
            backThread = new Thread(new ThreadStart(worker.RunDeviceInfo));
            backThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            backThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            backThread.IsBackground = true;
            backThread.Start();
            FCollector.Functions.LogFunction.Log(string.Concat(IFlowSys.CurrentLanguage == 0 ? StringResources.StringTable.ol99ukmDA(592) : StringResources.StringTable.ol99ukmDA(580), StringResources.StringTable.ol99ukmDA(604)));
        }

        #endregion
    }
}
