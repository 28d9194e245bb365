using System.Windows.Forms;

namespace FSurvey
{
    partial class SurveysExportForm {
        public class ParNameAndData
        {
            public int Data;

            public string Name = "";

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParNameAndData() {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ParNameAndData(int data, string name) {
                Data = data;
                Name = name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString() {
                return Name;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetPitch(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).Pitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetRoll(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).Roll;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetHeadingInner(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).HeadingInner;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetHeadingOuter(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).HeadingOuter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetTemperature(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)leader).Temperature;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidValue(float value) {
            return FCollector.Functions.FMath.IsValid(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.SpeedUnit GetSpeedUnit(object units) {
            return ((FCollector.Functions.UnitSystem)units).Speedunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeSpeedUnit(double value, FCollector.Functions.SpeedUnit unit) {
            return FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBottom(object adpInfo) {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).Bottom;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBottomDepth(object bottom) {
            return ((FCollector.DataStruct.ADPDS_Bottom_Track)bottom).Depth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.LengthUnit GetLengthUnit(object units) {
            return ((FCollector.Functions.UnitSystem)units).Lengthunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeLengthUnit(double value, FCollector.Functions.LengthUnit unit) {
            return FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.GPGGA GetGnssData(object info) {
            return ((FCollector.DataStruct.iFlowInfo)info).GNSSData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurResultData(object info) {
            return ((FCollector.DataStruct.iFlowInfo)info).CurResultData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.FlowUnit GetFlowUnit(object units) {
            return ((FCollector.Functions.UnitSystem)units).Flowunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeFlowUnit(double value, FCollector.Functions.FlowUnit unit) {
            return FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFixedLeader(object adpInfo) {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).FixedLeader;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetWaterLayerThickness(object leader) {
            return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)leader).WaterLayerThickness;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object text) {
            return double.Parse((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.GPGGANE GetGnssDataNE(object info) {
            return ((FCollector.DataStruct.iFlowInfo)info).GNSSDataNE;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.VelocityUnit GetVelocityUnit(object units) {
            return ((FCollector.Functions.UnitSystem)units).Velocityunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeVelocityUnit(double value, FCollector.Functions.VelocityUnit unit) {
            return FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(value, unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEchoIntensity(object adpInfo) {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).EchoIntensity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetIntensity(object echoIntensity) {
            return ((FCollector.DataStruct.ADPDS_Profile_EchoIntensity)echoIntensity).Intensity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRelevance(object adpInfo) {
            return ((FCollector.DataStruct.ADPInfo)adpInfo).Relevance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRelevances(object relevance) {
            return ((FCollector.DataStruct.ADPDS_Profile_Relevance)relevance).Relevances;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLine(object writer, object line) {
            ((System.IO.TextWriter)writer).WriteLine((string)line);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer) {
            ((System.IO.TextWriter)writer).Flush();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer) {
            ((System.IO.TextWriter)writer).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentMethod() {
            return System.Reflection.MethodBase.GetCurrentMethod();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetDeclaringType(object member) {
            return ((System.Reflection.MemberInfo)member).DeclaringType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMemberName(object member) {
            return ((System.Reflection.MemberInfo)member).Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object parts) {
            return string.Concat((string[])parts);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double AbsValue(double value) {
            return System.Math.Abs(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineChar(object writer, char character) {
            ((System.IO.TextWriter)writer).WriteLine(character);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) {
            ((System.Windows.Forms.Form)form).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExportingErrorText() {
            return FSurvey.Properties.Resources.strExportingErr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object text) {
            return System.Windows.Forms.MessageBox.Show((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancel(object args, bool cancel) {
            ((System.ComponentModel.CancelEventArgs)args).Cancel = cancel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int LastIndexOfString(object text, object part) {
            return ((string)text).LastIndexOf((string)part);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int start, int length) {
            return ((string)text).Substring(start, length);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFileLocked(object path) {
            return ResourceLibrary.Common.FileOperateHelper.IsFileLocked((string)path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileInUseText() {
            return FCollector.Properties.Resources.strMsg_FileInUse;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTipsText() {
            return FSurvey.Properties.Resources.strTips;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon) {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object text) {
            ((System.IO.TextWriter)writer).Write((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) {
            ((System.IO.Stream)stream).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, object separators) {
            return ((string)text).Split((char[])separators);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ToDouble(object text) {
            return System.Convert.ToDouble((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object left, object right) {
            return (string)left != (string)right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object text, char character) {
            return ((string)text).IndexOf(character);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object text) {
            return ((string)text).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int start) {
            return ((string)text).Substring(start);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDefaultExt(object dialog, object extension) {
            ((System.Windows.Forms.FileDialog)dialog).DefaultExt = (string)extension;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileName(object dialog, object fileName) {
            ((System.Windows.Forms.FileDialog)dialog).FileName = (string)fileName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOverwritePrompt(object dialog, bool value) {
            ((System.Windows.Forms.SaveFileDialog)dialog).OverwritePrompt = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSaveText() {
            return FSurvey.Properties.Resources.strSave;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTemplateText() {
            return FSurvey.Properties.Resources.strTemplate;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDialogTitle(object dialog, object title) {
            ((System.Windows.Forms.FileDialog)dialog).Title = (string)title;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFileSaveSuccessText() {
            return FSurvey.Properties.Resources.strFileSaveSuccess;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStartupPath() {
            return System.Windows.Forms.Application.StartupPath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetInitialDirectory(object dialog, object directory) {
            ((System.Windows.Forms.FileDialog)dialog).InitialDirectory = (string)directory;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRestoreDirectory(object dialog, bool value) {
            ((System.Windows.Forms.FileDialog)dialog).RestoreDirectory = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadLine(object reader) {
            return ((System.IO.TextReader)reader).ReadLine();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearListItems(object items) {
            ((System.Windows.Forms.ListBox.ObjectCollection)items).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object form, bool disposing) {
            ((SurveysExportForm)form).Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
            return System.Type.GetTypeFromHandle(handle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control) {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object control) {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(object resources, object value, object objectName) {
            ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(value, (string)objectName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object control) {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object controls, object control) {
            ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name) {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGroupTabStop(object groupBox, bool value) {
            ((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object button, bool value) {
            ((System.Windows.Forms.ButtonBase)button).UseVisualStyleBackColor = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object control, object handler) {
            ((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object listControl, bool value) {
            ((System.Windows.Forms.ListControl)listControl).FormattingEnabled = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object listBox, System.Windows.Forms.SelectionMode mode) {
            ((System.Windows.Forms.ListBox)listBox).SelectionMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object textBox, bool value) {
            ((System.Windows.Forms.TextBoxBase)textBox).ReadOnly = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, System.Windows.Forms.AutoScaleMode mode) {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object control) {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object form, System.Windows.Forms.FormBorderStyle style) {
            ((System.Windows.Forms.Form)form).FormBorderStyle = style;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value) {
            ((System.Windows.Forms.Form)form).MaximizeBox = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object form, bool value) {
            ((System.Windows.Forms.Form)form).MinimizeBox = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object control, object name) {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object form, bool value) {
            ((System.Windows.Forms.Form)form).ShowInTaskbar = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object form, object handler) {
            ((System.Windows.Forms.Form)form).FormClosing += (System.Windows.Forms.FormClosingEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler) {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout) {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout) {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object control) {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }
    }
}
