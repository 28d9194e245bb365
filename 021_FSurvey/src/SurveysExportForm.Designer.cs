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
        internal static float GetPitch(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)a).Pitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetRoll(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)a).Roll;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetHeadingInner(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)a).HeadingInner;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetHeadingOuter(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)a).HeadingOuter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetTemperature(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_VariableLeader)a).Temperature;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidValue(float a) {
            return FCollector.Functions.FMath.IsValid(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.SpeedUnit GetSpeedUnit(object a) {
            return ((FCollector.Functions.UnitSystem)a).Speedunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeSpeedUnit(double a, FCollector.Functions.SpeedUnit b) {
            return FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(a, b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBottom(object a) {
            return ((FCollector.DataStruct.ADPInfo)a).Bottom;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBottomDepth(object a) {
            return ((FCollector.DataStruct.ADPDS_Bottom_Track)a).Depth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.LengthUnit GetLengthUnit(object a) {
            return ((FCollector.Functions.UnitSystem)a).Lengthunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeLengthUnit(double a, FCollector.Functions.LengthUnit b) {
            return FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(a, b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.GPGGA GetGnssData(object a) {
            return ((FCollector.DataStruct.iFlowInfo)a).GNSSData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurResultData(object a) {
            return ((FCollector.DataStruct.iFlowInfo)a).CurResultData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.FlowUnit GetFlowUnit(object a) {
            return ((FCollector.Functions.UnitSystem)a).Flowunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeFlowUnit(double a, FCollector.Functions.FlowUnit b) {
            return FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(a, b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFixedLeader(object a) {
            return ((FCollector.DataStruct.ADPInfo)a).FixedLeader;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetWaterLayerThickness(object a) {
            return ((FCollector.DataStruct.ADPDS_Fix_FixLeader)a).WaterLayerThickness;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object a) {
            return double.Parse((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.DataStruct.GPGGANE GetGnssDataNE(object a) {
            return ((FCollector.DataStruct.iFlowInfo)a).GNSSDataNE;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static FCollector.Functions.VelocityUnit GetVelocityUnit(object a) {
            return ((FCollector.Functions.UnitSystem)a).Velocityunit;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ChangeVelocityUnit(double a, FCollector.Functions.VelocityUnit b) {
            return FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(a, b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEchoIntensity(object a) {
            return ((FCollector.DataStruct.ADPInfo)a).EchoIntensity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetIntensity(object a) {
            return ((FCollector.DataStruct.ADPDS_Profile_EchoIntensity)a).Intensity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRelevance(object a) {
            return ((FCollector.DataStruct.ADPInfo)a).Relevance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRelevances(object a) {
            return ((FCollector.DataStruct.ADPDS_Profile_Relevance)a).Relevances;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLine(object a, object b) {
            ((System.IO.TextWriter)a).WriteLine((string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a) {
            ((System.IO.TextWriter)a).Flush();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object a) {
            ((System.IO.TextWriter)a).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentMethod() {
            return System.Reflection.MethodBase.GetCurrentMethod();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetDeclaringType(object a) {
            return ((System.Reflection.MemberInfo)a).DeclaringType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMemberName(object a) {
            return ((System.Reflection.MemberInfo)a).Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a) {
            return string.Concat((string[])a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double AbsValue(double a) {
            return System.Math.Abs(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLineChar(object a, char b) {
            ((System.IO.TextWriter)a).WriteLine(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object a) {
            ((System.Windows.Forms.Form)a).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExportingErrorText() {
            return FSurvey.Properties.Resources.strExportingErr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object a) {
            return System.Windows.Forms.MessageBox.Show((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancel(object a, bool b) {
            ((System.ComponentModel.CancelEventArgs)a).Cancel = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int LastIndexOfString(object a, object b) {
            return ((string)a).LastIndexOf((string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object a, int b, int d) {
            return ((string)a).Substring(b, d);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFileLocked(object a) {
            return ResourceLibrary.Common.FileOperateHelper.IsFileLocked((string)a);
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
        internal static System.Windows.Forms.DialogResult ShowMessageBox(object a, object b, System.Windows.Forms.MessageBoxButtons d, System.Windows.Forms.MessageBoxIcon e) {
            return System.Windows.Forms.MessageBox.Show((string)a, (string)b, d, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteText(object a, object b) {
            ((System.IO.TextWriter)a).Write((string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a) {
            ((System.IO.Stream)a).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitString(object a, object b) {
            return ((string)a).Split((char[])b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ToDouble(object a) {
            return System.Convert.ToDouble((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object a, object b) {
            return (string)a != (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object a, char b) {
            return ((string)a).IndexOf(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object a) {
            return ((string)a).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object a, int b) {
            return ((string)a).Substring(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDefaultExt(object a, object b) {
            ((System.Windows.Forms.FileDialog)a).DefaultExt = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileName(object a, object b) {
            ((System.Windows.Forms.FileDialog)a).FileName = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOverwritePrompt(object a, bool b) {
            ((System.Windows.Forms.SaveFileDialog)a).OverwritePrompt = b;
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
        internal static void SetDialogTitle(object a, object b) {
            ((System.Windows.Forms.FileDialog)a).Title = (string)b;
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
        internal static void SetInitialDirectory(object a, object b) {
            ((System.Windows.Forms.FileDialog)a).InitialDirectory = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRestoreDirectory(object a, bool b) {
            ((System.Windows.Forms.FileDialog)a).RestoreDirectory = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadLine(object a) {
            return ((System.IO.TextReader)a).ReadLine();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearListItems(object a) {
            ((System.Windows.Forms.ListBox.ObjectCollection)a).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object a, bool b) {
            ((SurveysExportForm)a).Dispose(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle a) {
            return System.Type.GetTypeFromHandle(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a) {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object a) {
            ((System.Windows.Forms.Control)a).SuspendLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyResources(object a, object b, object d) {
            ((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)d);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b) {
            ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGroupTabStop(object a, bool b) {
            ((System.Windows.Forms.GroupBox)a).TabStop = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool b) {
            ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object a, object b) {
            ((System.Windows.Forms.Control)a).Click += (System.EventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object a, bool b) {
            ((System.Windows.Forms.ListControl)a).FormattingEnabled = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object a, System.Windows.Forms.SelectionMode b) {
            ((System.Windows.Forms.ListBox)a).SelectionMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object a, bool b) {
            ((System.Windows.Forms.TextBoxBase)a).ReadOnly = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) {
            ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object a) {
            return ((System.Windows.Forms.Control)a).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b) {
            ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object a, bool b) {
            ((System.Windows.Forms.Form)a).MaximizeBox = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object a, bool b) {
            ((System.Windows.Forms.Form)a).MinimizeBox = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object a, object b) {
            ((System.Windows.Forms.Control)a).Name = (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b) {
            ((System.Windows.Forms.Form)a).ShowInTaskbar = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object a, object b) {
            ((System.Windows.Forms.Form)a).FormClosing += (System.Windows.Forms.FormClosingEventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b) {
            ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b) {
            ((System.Windows.Forms.Control)a).ResumeLayout(b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) {
            ((System.Windows.Forms.Control)a).PerformLayout();
        }
    }
}
