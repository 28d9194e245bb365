/*
 * Static helpers that each take loosely typed object arguments, cast them to one concrete type and
 * forward to a single member: the device command object's string properties, the unit converters,
 * WinForms control setup calls and the protocol's open and handshake calls. No helper keeps state
 * of its own; each acts only on the objects passed in. A wrong runtime type throws
 * InvalidCastException at the cast before the member runs. The nested DelegateCache holds a shared
 * instance whose string tests fit the signatures of its static delegate fields.
 */
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        /// <summary>
        /// DateTime.Compare returns a negative, zero or positive value by comparing Ticks only, so
        /// two times with the same clock reading but different Kind compare as equal.
        /// </summary>
        internal static int CompareDates(DateTime first, DateTime second)
        {
            return DateTime.Compare(first, second);
        }

        internal static object GetTimeSetTips()
        {
            return ParamManager.Properties.Resources.strTimeSetTips;
        }

        /// <summary>
        /// The text must be a string or null, and the result comes from a plain message box with
        /// only an OK button.
        /// </summary>
        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// Forwards the time to the command object and hands back its result as object, so callers
        /// cast it to whatever type they expect.
        /// </summary>
        internal static object GetTfCommand(object sendCmd, DateTime time)
        {
            return ((iFlowSendCMD)sendCmd).GetTFCommand(time);
        }

        /// <summary>
        /// Like the other SetSendCmd helpers, this accepts only a string or null; null passes
        /// through the cast and is stored as null, while any other type throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetSendCmdTf(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).TF = (string)value;
        }

        internal static void SetSendCmdTc(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).TC = (string)value;
        }

        internal static void SetSendCmdBt(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).BT = (string)value;
        }

        /// <summary>
        /// Convert.ToSingle keeps only about seven significant digits, so 1.23456789m becomes
        /// roughly 1.234568f.
        /// </summary>
        internal static float DecimalToSingle(decimal value)
        {
            return Convert.ToSingle(value);
        }

        internal static double ConvertLengthBack(double value, LengthUnit unit)
        {
            return iFlowUnit.BackLengthUnit(value, unit);
        }

        internal static void SetSendCmdBh(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).BH = (string)value;
        }

        /// <summary>
        /// Decimal multiplication throws OverflowException when the product is beyond decimal
        /// range, rather than wrapping.
        /// </summary>
        internal static decimal MultiplyDecimal(decimal left, decimal right)
        {
            return left * right;
        }

        internal static void SetSendCmdBr(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).BR = (string)value;
        }

        internal static void SetSendCmdWr(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).WR = (string)value;
        }

        /// <summary>
        /// Returns null when nothing is selected, so callers must check before casting.
        /// </summary>
        internal static object GetComboSelectedItem(object comboBox)
        {
            return ((ComboBox)comboBox).SelectedItem;
        }

        internal static void SetSendCmdPd(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).PD = (string)value;
        }

        /// <summary>
        /// Convert.ToInt32 maps null to 0, parses strings with the current culture and rounds
        /// fractional numbers to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        internal static int ObjectToInt(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The builder is the one used for async void methods, so an exception that escapes such a
        /// method goes to the captured synchronization context and not to a caller.
        /// </summary>
        internal static AsyncVoidMethodBuilder CreateAsyncVoidBuilder()
        {
            return AsyncVoidMethodBuilder.Create();
        }

        internal static void SetSendCmdWa(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).WA = (string)value;
        }

        internal static void SetSendCmdSv(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).SV = (string)value;
        }

        internal static void SetSendCmdPt55(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).PT55 = (string)value;
        }

        internal static void SetSendCmdPt56(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).PT56 = (string)value;
        }

        internal static void SetSendCmdEx(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EX = (string)value;
        }

        internal static void SetSendCmdEh(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EH = (string)value;
        }

        internal static void SetSendCmdGt(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).GT = (string)value;
        }

        internal static void SetSendCmdQc(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QC = (string)value;
        }

        internal static void SetSendCmdEc(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EC = (string)value;
        }

        internal static double ConvertSpeedBack(double value, SpeedUnit unit)
        {
            return iFlowUnit.BackSpeedUnit(value, unit);
        }

        internal static void SetSendCmdEt(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).ET = (string)value;
        }

        /// <summary>
        /// The cast truncates toward zero, so 3.9m gives 3 and -3.9m gives -3; a value outside int
        /// range throws OverflowException.
        /// </summary>
        internal static int DecimalToInt(decimal value)
        {
            return (int)value;
        }

        internal static void SetSendCmdEp(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EP = (string)value;
        }

        internal static void SetSendCmdEr(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).ER = (string)value;
        }

        /// <summary>
        /// Like the other GetSendCmd helpers, this returns the stored string boxed as object, which
        /// may be null if it was never set.
        /// </summary>
        internal static object GetSendCmdEc(object sendCmd)
        {
            return ((iFlowSendCMD)sendCmd).EC;
        }

        internal static double ChangeSpeedUnit(double value, SpeedUnit unit)
        {
            return iFlowUnit.ChangeSpeedUnit(value, unit);
        }

        /// <summary>
        /// Math.Floor rounds toward negative infinity, so 2.7 gives 2 but -2.5 gives -3.
        /// </summary>
        internal static double FloorValue(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// The explicit conversion throws OverflowException for NaN, infinity or magnitudes beyond
        /// decimal range.
        /// </summary>
        internal static decimal DoubleToDecimal(double value)
        {
            return (decimal)value;
        }

        internal static object GetSendCmdEh(object sendCmd)
        {
            return ((iFlowSendCMD)sendCmd).EH;
        }

        internal static object GetSendCmdEp(object sendCmd)
        {
            return ((iFlowSendCMD)sendCmd).EP;
        }

        internal static object GetSendCmdEr(object sendCmd)
        {
            return ((iFlowSendCMD)sendCmd).ER;
        }

        internal static object GetSendCmdEt(object sendCmd)
        {
            return ((iFlowSendCMD)sendCmd).ET;
        }

        internal static void SetSendCmdEz(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EZ = (string)value;
        }

        /// <summary>
        /// float.Parse uses the current culture's decimal separator; null throws
        /// ArgumentNullException and text such as "abc" throws FormatException.
        /// </summary>
        internal static float ParseFloat(object text)
        {
            return float.Parse((string)text);
        }

        internal static void SetSendCmdEa(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).EA = (string)value;
        }

        internal static void SetSendCmdQg(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QG = (string)value;
        }

        internal static void SetSendCmdCl(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).CL = (string)value;
        }

        internal static void SetSendCmdQs(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QS = (string)value;
        }

        internal static void SetSendCmdQn(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QN = (string)value;
        }

        internal static void SetSendCmdQl(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QL = (string)value;
        }

        internal static void SetSendCmdQr(object sendCmd, object value)
        {
            ((iFlowSendCMD)sendCmd).QR = (string)value;
        }

        /// <summary>
        /// The object must implement IDisposable or the cast throws.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Calls the protected Dispose(bool), reachable here because this helper belongs to the
        /// form class; passing true also releases managed components.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((ParameterSetSenior)form).Dispose(disposing);
        }

        /// <summary>
        /// Turns a type handle, such as the one a typeof expression produces, back into its Type.
        /// </summary>
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Begin and EndComponentInit must be paired; between them a NumericUpDown defers clamping
        /// its Value, so setting Minimum and Maximum in any order does not trim the value early.
        /// </summary>
        internal static void BeginComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendControlsLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Returns the live collection, so controls added through AddControl appear on this control
        /// at once.
        /// </summary>
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a control sets its Parent and removes it from any collection it was in before.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// ApplyResources reads entries named after the given name plus a property, such as
        /// "button1.Text", for the current UI culture and assigns them to the target by reflection.
        /// </summary>
        internal static void ApplyResource(object resources, object target, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(target, (string)name);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        internal static void SetListFormattingEnabled(object listControl, bool value)
        {
            ((ListControl)listControl).FormattingEnabled = value;
        }

        internal static object GetComboItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        /// <summary>
        /// GetString returns null when no entry has that name.
        /// </summary>
        internal static object GetResourceString(object resources, object name)
        {
            return ((ResourceManager)resources).GetString((string)name);
        }

        /// <summary>
        /// The values must be an object array; a string array also passes because arrays are
        /// covariant.
        /// </summary>
        internal static void AddComboItems(object items, object values)
        {
            ((ComboBox.ObjectCollection)items).AddRange((object[])values);
        }

        /// <summary>
        /// Handlers attached before initial values are set will also fire for those values.
        /// </summary>
        internal static void AddNumericValueChanged(object numeric, object handler)
        {
            ((NumericUpDown)numeric).ValueChanged += (EventHandler)handler;
        }

        internal static void SetNumericDecimalPlaces(object numeric, int value)
        {
            ((NumericUpDown)numeric).DecimalPlaces = value;
        }

        /// <summary>
        /// Setting Maximum below the current Minimum lowers Minimum to match.
        /// </summary>
        internal static void SetNumericMaximum(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Maximum = value;
        }

        /// <summary>
        /// Leave fires when focus moves off the control, before Validating and Validated.
        /// </summary>
        internal static void AddControlLeave(object control, object handler)
        {
            ((Control)control).Leave += (EventHandler)handler;
        }

        internal static void SetRadioTabStop(object radio, bool value)
        {
            ((RadioButton)radio).TabStop = value;
        }

        internal static void SetButtonVisualStyle(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddRadioCheckedChanged(object radio, object handler)
        {
            ((RadioButton)radio).CheckedChanged += (EventHandler)handler;
        }

        /// <summary>
        /// DropDownList style stops the user from typing text that is not one of the items.
        /// </summary>
        internal static void SetComboDropDownStyle(object comboBox, ComboBoxStyle style)
        {
            ((ComboBox)comboBox).DropDownStyle = style;
        }

        internal static void AddComboSelectedIndexChanged(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static void AddCheckBoxCheckedChanged(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Setting CheckState raises CheckedChanged when the checked state changes, so a handler
        /// added earlier runs during setup.
        /// </summary>
        internal static void SetCheckBoxState(object checkBox, CheckState state)
        {
            ((CheckBox)checkBox).CheckState = state;
        }

        internal static void SetNumericIncrement(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Increment = value;
        }

        internal static void SetNumericMinimum(object numeric, decimal value)
        {
            ((NumericUpDown)numeric).Minimum = value;
        }

        internal static void SetToolTipText(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        internal static void SetDateTimePickerFormat(object picker, DateTimePickerFormat format)
        {
            ((DateTimePicker)picker).Format = format;
        }

        internal static void AddDateTimeValueChanged(object picker, object handler)
        {
            ((DateTimePicker)picker).ValueChanged += (EventHandler)handler;
        }

        /// <summary>
        /// True shows spin buttons instead of the calendar drop-down.
        /// </summary>
        internal static void SetDateTimeShowUpDown(object picker, bool value)
        {
            ((DateTimePicker)picker).ShowUpDown = value;
        }

        internal static void AddControlClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void SetControlTabStop(object control, bool value)
        {
            ((Control)control).TabStop = value;
        }

        internal static void SetControlTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// Validated fires only after Validating completes without cancelling, and only when
        /// CausesValidation is true.
        /// </summary>
        internal static void AddControlValidated(object control, object handler)
        {
            ((Control)control).Validated += (EventHandler)handler;
        }

        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetControlIdentifier(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetFormShowIcon(object form, bool value)
        {
            ((Form)form).ShowIcon = value;
        }

        internal static void AddFormLoad(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// With performLayout false the layout stays pending until PerformControlLayout is called,
        /// which lets a parent lay out once after all its children resume.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void EndComponentInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeContainerLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Both protocol helpers cast the communication argument to ICommunication and pass it
        /// unchanged to the protocol object.
        /// </summary>
        internal static void SendOpenDisk2(object protocol, object communication)
        {
            ((ProtocolIFlow)protocol).SendOpenDisk((ICommunication)communication);
        }

        internal static void HandshakeProtocol(object protocol, object communication)
        {
            ((ProtocolIFlow)protocol).HandshakeML((ICommunication)communication);
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The four delegate fields below have no initializer here and stay null until
            /// assigned; the instance methods match their signatures so they can be bound to this
            /// shared instance.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<string, string> TrimSelector;
            public static Func<string, bool> NonBlankSelector;
            public static Predicate<string> FirstMarkerTest;
            public static Predicate<string> SecondMarkerTest;

            /// <summary>
            /// Trim on a null string throws NullReferenceException inside TrimObject.
            /// </summary>
            internal string TrimText(string s)
            {
                return (string)TrimObject(s);
            }

            /// <summary>
            /// Returns false for null, empty and whitespace-only text, so "  " is treated as blank.
            /// </summary>
            internal bool IsNotBlank(string s)
            {
                return !IsBlankObject(s);
            }

            /// <summary>
            /// OrdinalIgnoreCase matches case-insensitively without culture rules; a match at index
            /// 0 is still a match, hence the test for zero or above.
            /// </summary>
            internal bool ContainsFirstMarker(string s)
            {
                return IndexOfText(s, LoadResource(18468), StringComparison.OrdinalIgnoreCase) >= 0;
            }

            internal bool ContainsSecondMarker(string s)
            {
                return IndexOfText(s, LoadResource(18476), StringComparison.OrdinalIgnoreCase) >= 0;
            }

            internal static object TrimObject(object text)
            {
                return ((string)text).Trim();
            }

            /// <summary>
            /// string.IsNullOrWhiteSpace returns true for null, "" and "\t ", so all three count as
            /// blank.
            /// </summary>
            internal static bool IsBlankObject(object text)
            {
                return string.IsNullOrWhiteSpace((string)text);
            }
        }
    }
}
