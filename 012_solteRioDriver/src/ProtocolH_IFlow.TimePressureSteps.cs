/*
 * Runs one device command step at a time from small context objects nested in ProtocolH_IFlow.
 * Each Run sets Owner.State to a step-specific value, writes a command line through Communication,
 * logs it with a language-dependent prefix, then blocks on Owner.autoEvent for up to 3000 ms. A
 * step counts as successful only if Owner.State has moved off its step value by then; otherwise
 * Run sets Handshaked and shows a failure message box. PressureCalibrateContext chains the collect
 * and search steps and uses Owner.isCalibration to skip the second stage after a failed first one.
 */
using System.Text;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using FDeviceDriver;
using FCollector.Functions;
using iHCollector.DataStruct;
using FCollector.DataStruct;
using System.Timers;

namespace solteRioDriver
{
    public partial class ProtocolH_IFlow : Protocol<HPD0Info>
    {
        private sealed partial class TimeSetContext
        {
            /// <summary>
            /// Sends tsTime unchanged as the whole command line, so its format must already be what
            /// the device expects.
            /// </summary>
            internal void Run()
            {
                // State is set before the write, so any change made after the command goes out is
                // seen by the check after the wait.
                Owner.State = HDeviceState.TSSetting;
                Communication.WriteLine(tsTime);

                string prefix;
                // CurrentLanguage 0 selects string 882 as the log prefix; any other value selects
                // 870.
                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(440) + tsTime);

                // As in the pressure steps, a state still equal to TSSetting after 3000 ms counts as
                // a failure and falls back to Handshaked.
                Owner.autoEvent.WaitOne(3000);
                // The bool returned by WaitOne is ignored and success is judged from State alone.
                // A signal that leaves State at TSSetting still counts as failure, and a state
                // change with no signal succeeds only after the full 3000 ms wait.
                if (Owner.State != HDeviceState.TSSetting)
                    return;

                Owner.State = HDeviceState.Handshaked;
                MessageBox.Show(Properties.Resources.strTimeCalibrate + Properties.Resources.strFail);
            }
        }

        /// <summary>
        /// Collect step: it sends string 978 with no argument and reports failure with
        /// strAcquisition.
        /// </summary>
        private sealed class PressureCollectContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;

            internal void Run()
            {
                Owner.State = HDeviceState.PressureCalibration_Collect;
                Communication.WriteLine(LocalizedStrings.Strings.GetString(978));

                string prefix;
                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(2326));

                Owner.autoEvent.WaitOne(3000);
                if (Owner.State != HDeviceState.PressureCalibration_Collect)
                    return;

                Owner.State = HDeviceState.Handshaked;
                MessageBox.Show(Properties.Resources.strAcquisition + Properties.Resources.strFail);
            }
        }

        /// <summary>
        /// Search step: it sends string 2336, logs string 2346 and reports failure with strQuery.
        /// </summary>
        private sealed class PressureSearchContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;

            internal void Run()
            {
                Owner.State = HDeviceState.PressureCalibration_Search;
                Communication.WriteLine(LocalizedStrings.Strings.GetString(2336));

                string prefix;
                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(2346));

                Owner.autoEvent.WaitOne(3000);
                if (Owner.State != HDeviceState.PressureCalibration_Search)
                    return;

                Owner.State = HDeviceState.Handshaked;
                MessageBox.Show(Properties.Resources.strQuery + Properties.Resources.strFail);
            }
        }

        private sealed class PressureSetContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;
            public string setValue;

            internal void Run()
            {
                Owner.State = HDeviceState.PressureCalibration_Set;
                // This is the collect command with setValue appended directly and no separator. A
                // null setValue concatenates as empty, so the command then equals the plain
                // collect command.
                Communication.WriteLine(LocalizedStrings.Strings.GetString(978) + setValue);

                string prefix;
                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(2326) + setValue);

                Owner.autoEvent.WaitOne(3000);
                if (Owner.State != HDeviceState.PressureCalibration_Set)
                    return;

                Owner.State = HDeviceState.Handshaked;
                MessageBox.Show(Properties.Resources.strPressureCalibrateSettings + Properties.Resources.strFail);
            }
        }

        /// <summary>
        /// Two-stage calibration that sends the same commands as the collect and search steps in
        /// order. Both stages report failure with the single strCalibraeFail message.
        /// </summary>
        private sealed class PressureCalibrateContext
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;

            internal void Run()
            {
                // The flag marks a calibration run in progress. It is set to false when the collect
                // stage fails and at the end of this method.
                Owner.isCalibration = true;

                Owner.State = HDeviceState.PressureCalibration_Collect;
                Communication.WriteLine(LocalizedStrings.Strings.GetString(978));

                string prefix;
                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(2326));

                Owner.autoEvent.WaitOne(3000);
                // This is the first stage. A timeout here resets the state, reports a failure and
                // clears isCalibration so the second stage does not run.
                if (Owner.State == HDeviceState.PressureCalibration_Collect)
                {
                    Owner.State = HDeviceState.Handshaked;
                    Owner.isCalibration = false;
                    MessageBox.Show(Properties.Resources.strCalibraeFail);
                }

                // The search stage runs only while isCalibration is still true at this point.
                if (!Owner.isCalibration)
                    return;

                Owner.State = HDeviceState.PressureCalibration_Search;
                Communication.WriteLine(LocalizedStrings.Strings.GetString(2336));

                if (IFlowSys.CurrentLanguage == 0)
                    prefix = LocalizedStrings.Strings.GetString(882);
                else
                    prefix = LocalizedStrings.Strings.GetString(870);
                LogFunction.Log(prefix + LocalizedStrings.Strings.GetString(2346));

                Owner.autoEvent.WaitOne(3000);
                // Same timeout test as the first stage. A failure here resets State but leaves the
                // flag to be cleared at the end.
                if (Owner.State == HDeviceState.PressureCalibration_Search)
                {
                    Owner.State = HDeviceState.Handshaked;
                    MessageBox.Show(Properties.Resources.strCalibraeFail);
                }
                else
                {
                    // On success, State keeps whatever value it was changed to and is not reset to
                    // Handshaked. completedHandlers runs only here, after both stages have left
                    // their states.
                    if (Owner.completedHandlers != null)
                        Owner.completedHandlers();
                    MessageBox.Show(Properties.Resources.strCalibraeSuccess);
                }

                // Every path that gets past the first-stage check reaches this line, whether the
                // search stage failed or succeeded.
                Owner.isCalibration = false;
            }
        }

        private sealed partial class CommandHelpers
        {
            public ProtocolH_IFlow Owner;
            public ICommunication Communication;

            internal void Run()
            {
                // Unlike the other steps, no state check follows the wait. State therefore stays
                // Disk_Formatting unless something else changes it.
                Owner.State = HDeviceState.Disk_Formatting;
                WriteMessage(Communication, GetString2(2358));
                WaitForEvent(Owner.autoEvent);
            }
        }
    }
}
