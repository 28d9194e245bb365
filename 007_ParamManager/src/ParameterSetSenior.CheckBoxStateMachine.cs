/*
 * Runs the handler for checkBox1 on a ParameterSetSenior form as an async state machine. MoveNext
 * has no await, so one call completes it. It reads the box and checks the device link. It then
 * writes the U-disk flags and SaveResultOrigin on IFlowSys and the MR, MZ and MS strings of the
 * form's iflowSendCMD. The static members are thin wrappers that cast object arguments to the
 * concrete WinForms, device or command type; a wrong type throws InvalidCastException. State
 * shared across calls lives in IFlowSys statics and in the form's udiskHandlersAdded flag.
 */
using FCollector.DataStruct;
using FDeviceDriver;
using HCollector.FunctionClass;
using ParamManager.Properties;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        private partial struct AsyncHelperSet : IAsyncStateMachine
        {
            /// <summary>
            /// Casts both arguments to Delegate and returns Delegate.Remove's result as object, so
            /// the caller must cast it back to the field's delegate type.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object c) => Delegate.Remove((Delegate)a, (Delegate)c);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue() => true;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse() => false;
        }

        /// <summary>
        /// Whole checkbox handler; the builder finishes the call at the end of the single MoveNext.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct CheckBoxStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder MethodBuilder;
            /// <summary>
            /// Form whose controls, device and flags MoveNext reads and writes; it is copied into a
            /// local first.
            /// </summary>
            public ParameterSetSenior Owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            void IAsyncStateMachine.MoveNext()
            {
                ParameterSetSenior parameterSetSenior = this.Owner;
                try
                {
                    if (IsChecked(parameterSetSenior.checkBox1))
                    {
                        bool proceed = true;
                        // A null device, or a DataAnalyzer state equal to DeviceState's zero
                        // value, leads to the Yes/No prompt instead of the storage setup.
                        if (parameterSetSenior.adcpDevice == null || GetDeviceState(((ReceiveEx<ProtocolIFlow, ADPInfo>)parameterSetSenior.adcpDevice).DataAnalyzer) == default(DeviceState))
                        {
                            // No unchecks the box; Yes marks the form invalid and queues aj.
                            if (ShowYesNoMessage(GetNotConnectedMessage(), GetTipsCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                SetChecked(parameterSetSenior.checkBox1, false);
                            }
                            else
                            {
                                parameterSetSenior.IsValid = false;
                                // BeginInvoke queues aj on the form's UI thread and returns
                                // without waiting for it.
                                BeginInvokeOnControl(parameterSetSenior, new Action(parameterSetSenior.aj));
                                // Only this branch clears proceed, so the control and command
                                // setup below is skipped.
                                proceed = false;
                            }
                        }
                        else
                        {
                            // The flag makes ShowStorageProgressTip attach to SendingStrs once per
                            // form rather than once per check.
                            if (!parameterSetSenior.udiskHandlersAdded)
                            {
                                try
                                {
                                    ProtocolIFlow dataAnalyzer = ((ReceiveEx<ProtocolIFlow, ADPInfo>)parameterSetSenior.adcpDevice).DataAnalyzer;
                                    // Delegate.Combine returns the new handler alone when
                                    // SendingStrs is null, so the first attach needs no special
                                    // case.
                                    dataAnalyzer.SendingStrs = (Action<string[], int>)CombineDelegates(dataAnalyzer.SendingStrs, new Action<string[], int>(parameterSetSenior.ShowStorageProgressTip));
                                }
                                catch
                                {
                                }
                                // Set after the try, so it is set even when the attach threw and
                                // the catch swallowed it.
                                parameterSetSenior.udiskHandlersAdded = true;
                            }
                            try
                            {
                                // The query starts only when the device, its DataAnalyzer and its
                                // Comm link are all present and open.
                                if (parameterSetSenior.adcpDevice != null
                                    && ((ReceiveEx<ProtocolIFlow, ADPInfo>)parameterSetSenior.adcpDevice).DataAnalyzer != null
                                    && IsCommOpen(GetComm(parameterSetSenior.adcpDevice)))
                                {
                                    parameterSetSenior.StartBackgroundUDiskQuery(3, 5000);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure to start the query is passed to the
                                // SendCurRunnningErrInfo callback, if one is set, instead of
                                // ending the handler.
                                IFlowSys.SendCurRunnningErrInfo?.Invoke((string)GetResourceString(18686), ex);
                            }
                        }
                        // Reached both after a successful storage setup and after the No answer.
                        if (proceed)
                        {
                            SetEnabled(parameterSetSenior.SampleNumberBox, true);
                            SetEnabled(parameterSetSenior.comboBox1, true);
                            if (parameterSetSenior.adcpDevice != null && ((ReceiveEx<ProtocolIFlow, ADPInfo>)parameterSetSenior.adcpDevice).DataAnalyzer != null && IsCommOpen(GetComm(parameterSetSenior.adcpDevice)))
                            {
                                // Example: DSPSoftVersion "4.2" parses to 4.2 < 5.0 and selects
                                // string 9944. "5.1" or an empty version selects 9934. A closed
                                // link also gets 9934. A non-numeric version throws here and ends
                                // in the outer catch.
                                if (IsNullOrEmptyString(IFlowSys.DSPSoftVersion) || ParseDouble(IFlowSys.DSPSoftVersion) >= 5.0)
                                    SetCmdMr(parameterSetSenior.iflowSendCMD, GetResourceString(9934));
                                else
                                    SetCmdMr(parameterSetSenior.iflowSendCMD, GetResourceString(9944));
                            }
                            else
                                SetCmdMr(parameterSetSenior.iflowSendCMD, GetResourceString(9934));
                            // Index 0 sets result-only storage, index 1 sets origin plus result;
                            // any other index, such as -1 with nothing selected, leaves the flags
                            // and MZ/MS unchanged.
                            switch (GetSelectedIndex(parameterSetSenior.comboBox1))
                            {
                                case 0:
                                    IFlowSys.IsUDiskResult = true;
                                    SetCmdMz(parameterSetSenior.iflowSendCMD, "");
                                    // The sample number is padded to three digits: 7 gives "007"
                                    // and 123 stays "123"; PadLeft never truncates, so 1234 stays
                                    // "1234".
                                    SetCmdMs(parameterSetSenior.iflowSendCMD, ConcatStrings(GetResourceString(9954), PadLeftString(GetNumericValue(parameterSetSenior.SampleNumberBox).ToString(), 3, '0')));
                                    IFlowSys.IsUDiskOrigin = false;
                                    IFlowSys.SaveResultOrigin = 0;
                                    break;
                                case 1:
                                    IFlowSys.IsUDiskOrigin = true;
                                    // MZ gets the same padded sample number as MS but with prefix
                                    // string 9962.
                                    SetCmdMz(parameterSetSenior.iflowSendCMD, ConcatStrings(GetResourceString(9962), PadLeftString(GetNumericValue(parameterSetSenior.SampleNumberBox).ToString(), 3, '0')));
                                    SetCmdMs(parameterSetSenior.iflowSendCMD, ConcatStrings(GetResourceString(9954), PadLeftString(GetNumericValue(parameterSetSenior.SampleNumberBox).ToString(), 3, '0')));
                                    IFlowSys.IsUDiskResult = true;
                                    IFlowSys.SaveResultOrigin = 1;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Unchecking reverses the setup: MR takes string 9944, both inputs are
                        // disabled, both U-disk flags are cleared and SaveResultOrigin becomes 2.
                        SetCmdMr(parameterSetSenior.iflowSendCMD, GetResourceString(9944));
                        SetEnabled(parameterSetSenior.comboBox1, false);
                        IFlowSys.IsUDiskOrigin = false;
                        IFlowSys.IsUDiskResult = false;
                        SetEnabled(parameterSetSenior.SampleNumberBox, false);
                        IFlowSys.SaveResultOrigin = 2;
                    }
                }
                catch (Exception ex)
                {
                    // -2 marks the machine finished; the builder then reports the exception, since
                    // an async void method has no task to hold it.
                    this.State = -2;
                    this.MethodBuilder.SetException(ex);
                    return;
                }
                this.State = -2;
                this.MethodBuilder.SetResult();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // Forwards to the builder so it can keep a reference to a boxed copy of this
                // struct.
                this.MethodBuilder.SetStateMachine(stateMachine);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsChecked(object a) => ((CheckBox)a).Checked;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DeviceState GetDeviceState(object a) => ((ProtocolIFlow)a).State;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetNotConnectedMessage() => (object)Resources.StrNotConnected;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetTipsCaption() => (object)Resources.StrTips;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DialogResult ShowYesNoMessage(
              object a,
              object c,
              MessageBoxButtons d,
              MessageBoxIcon e)
            {
              // Returns the button the user pressed; the call blocks until the box is closed.
              return MessageBox.Show((string) a, (string) c, d, e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetChecked(object a, bool c) => ((CheckBox)a).Checked = c;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object BeginInvokeOnControl(object a, object c) => ((Control)a).BeginInvoke((Delegate)c);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object c) => Delegate.Combine((Delegate)a, (Delegate)c);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetComm(object a) => (object)((ReceiveEx<ProtocolIFlow, ADPInfo>)a).Comm;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsCommOpen(object a) => ((ICommunication)a).IsOpen;

            /// <summary>
            /// Looks up a string by number through ResourceLookup.StringTable.ol99ukmDA and returns
            /// it as object; callers cast it to string where needed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetResourceString(int a) => ResourceLookup.StringTable.ol99ukmDA(a);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetEnabled(object a, bool c) => ((Control)a).Enabled = c;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsNullOrEmptyString(object a) => string.IsNullOrEmpty((string)a);

            /// <summary>
            /// InvariantCulture makes "4.2" parse as 4.2 whatever the machine's locale; non-numeric
            /// text throws FormatException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static double ParseDouble(object a) => double.Parse((string)a, System.Globalization.CultureInfo.InvariantCulture);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetCmdMr(object a, object c) => ((iFlowSendCMD)a).MR = (string)c;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSelectedIndex(object a) => ((ListControl)a).SelectedIndex;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetCmdMz(object a, object c) => ((iFlowSendCMD)a).MZ = (string)c;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static decimal GetNumericValue(object a) => ((NumericUpDown)a).Value;

            /// <summary>
            /// Left-pads to width c with d, e.g. ("5", 3, '0') gives "005".
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object PadLeftString(object a, int c, char d) => (object)((string)a).PadLeft(c, d);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object a, object c) => (object)string.Concat((string)a, (string)c);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetCmdMs(object a, object c) => ((iFlowSendCMD)a).MS = (string)c;
        }
    }
}
