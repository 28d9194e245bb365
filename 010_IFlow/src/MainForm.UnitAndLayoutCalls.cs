/*
 * Static helpers on MainForm that each take loosely typed object arguments, cast them to one
 * concrete type, and do a single property read, property write or method call. They cover drag and
 * drop checks, unit system fields, copying login values onto a user record, file and string
 * operations, resource lookups, and layout setup for tool strips, the status strip and the dock
 * panel. None of them keeps state, so they may be called in any order, apart from the Windows
 * Forms rule that SuspendLayout and BeginInit must later be matched by ResumeLayout and EndInit. A
 * receiver of the wrong type throws InvalidCastException, and a null receiver passes the cast but
 * throws NullReferenceException at the member access.
 */
using WeifenLuo.WinFormsUI.Docking; // DockPanel.AllowFloatOnDoubleClick (an extension, stubs/WeifenLuo/WinFormsUI/Docking/DockPanelExtensions.cs)
namespace IFlow
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Diagnostics;
    using FCollector.DataStruct;
    using FCollector.Functions;
    using System.IO;
    using FReport;

    public partial class MainForm : Form
    {
        /// <summary>
        /// The format is cast to string, so passing a Type or a DataFormats.Format object throws
        /// InvalidCastException; with autoConvert true, data stored in a format that can be
        /// converted to the requested one also counts as present.
        /// </summary>
        internal static bool DataObjectHasFormat(object dataObject, object format, bool autoConvert)
        {
            return ((System.Windows.Forms.IDataObject)dataObject).GetDataPresent((string)format, autoConvert);
        }

        /// <summary>
        /// The effect shown to the user and reported back to the drag source is whatever is
        /// assigned here on the DragEventArgs.
        /// </summary>
        internal static void SetDragEffect(object dragArgs, DragDropEffects effect)
        {
            ((DragEventArgs)dragArgs).Effect = effect;
        }

        /// <summary>
        /// Hands the file name and position straight to ProjectInfo.AddLinesFile; any range check
        /// on index is done there, not here.
        /// </summary>
        internal static void AddProjectLinesFile(object project, object fileName, int index)
        {
            ((FProjectTask.ProjectInfo)project).AddLinesFile((string)fileName, index);
        }

        internal static DialogResult GetDialogResult(object form)
        {
            return ((Form)form).DialogResult;
        }

        /// <summary>
        /// Reads the LanguageIdx the settings form exposes, typically after the dialog closes with
        /// an OK result from GetDialogResult.
        /// </summary>
        internal static int GetLanguageIndex(object settingForm)
        {
            return ((WareSetter.Controls.GeneralSettingForm)settingForm).LanguageIdx;
        }

        internal static void SetCompassLineManager(object compassForm, object lineManager)
        {
            ((FSurvey.CompassCorrectForm)compassForm).LineManager = (FSurveyLib.FSurveyLineManager)lineManager;
        }

        /// <summary>
        /// Visible reports false when any parent is hidden, even if this control's own Visible was
        /// set to true.
        /// </summary>
        internal static bool IsControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        /// <summary>
        /// Returns the cursor in screen coordinates, which matches what SetFormLocation expects for
        /// a top-level form; an MDI child's Location is instead relative to its parent's client
        /// area.
        /// </summary>
        internal static Point GetMousePosition()
        {
            return Control.MousePosition;
        }

        internal static void SetFormLocation(object form, Point location)
        {
            ((Form)form).Location = location;
        }

        /// <summary>
        /// Each unit setter below writes one field of the UnitSystem or task and has a matching
        /// getter further down, so a value written with SetLengthUnit is read back unchanged by
        /// GetLengthUnit.
        /// </summary>
        internal static void SetTaskUnitType(object task, FCollector.Functions.UnitType unitType)
        {
            ((FCollector.Functions.iFlowTask)task).Unittype = unitType;
        }

        internal static void SetLengthUnit(object unitSystem, FCollector.Functions.LengthUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit = unit;
        }

        internal static void SetAreaUnit(object unitSystem, FCollector.Functions.AreaUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Areaunit = unit;
        }

        internal static void SetSpeedUnit(object unitSystem, FCollector.Functions.SpeedUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Speedunit = unit;
        }

        internal static void SetVelocityUnit(object unitSystem, FCollector.Functions.VelocityUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Velocityunit = unit;
        }

        internal static void SetFlowUnit(object unitSystem, FCollector.Functions.FlowUnit unit)
        {
            ((FCollector.Functions.UnitSystem)unitSystem).Flowunit = unit;
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null, parses strings, and rounds doubles to the nearest
        /// even integer, so 2.5 gives 2 and 3.5 gives 4; values outside the Int32 range throw
        /// OverflowException.
        /// </summary>
        internal static int ToInt32Value(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static FCollector.Functions.LengthUnit GetLengthUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Lengthunit;
        }

        internal static FCollector.Functions.AreaUnit GetAreaUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Areaunit;
        }

        internal static FCollector.Functions.SpeedUnit GetSpeedUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Speedunit;
        }

        internal static FCollector.Functions.VelocityUnit GetVelocityUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Velocityunit;
        }

        internal static FCollector.Functions.FlowUnit GetFlowUnit(object unitSystem)
        {
            return ((FCollector.Functions.UnitSystem)unitSystem).Flowunit;
        }

        /// <summary>
        /// Resource getters return through Properties.Resources, which looks the entry up for the
        /// current UI culture; the result is boxed as object whether it is a string or an image.
        /// </summary>
        internal static object GetTransferText()
        {
            return Properties.Resources.strTransfer;
        }

        /// <summary>
        /// The name is matched without an extension such as ".exe"; when nothing matches the result
        /// is an empty Process array, not null.
        /// </summary>
        internal static object GetProcessesByName(object processName)
        {
            return Process.GetProcessesByName((string)processName);
        }

        internal static void CloseHostForm(object form)
        {
            ((Form)form).Close();
        }

        internal static void SetFolderSelectedPath(object dialog, object path)
        {
            ((FolderBrowserDialog)dialog).SelectedPath = (string)path;
        }

        /// <summary>
        /// The lines argument must be an FSurveyLine array, or an array of a type derived from it
        /// through array covariance; a List or an object array throws InvalidCastException.
        /// </summary>
        internal static void SaveSumDataToFile(object sumData, object lines, object fileName)
        {
            ((FReport.Functions.SumData)sumData).SaveSumDataFile((FCollector.DataStruct.FSurveyLine[])lines, (string)fileName);
        }

        /// <summary>
        /// The login getters and setters form a chain: the object returned from LoginResult.Data is
        /// what the user-data getters cast to LoginUserData, and their results are then written
        /// onto the shared UserInfo through the matching setters.
        /// </summary>
        internal static object GetLoginResultData(object loginResult)
        {
            return ((ResourceLibrary.UserInfo.LoginResult)loginResult).Data;
        }

        internal static object GetLoginUserToken(object userData)
        {
            return ((ResourceLibrary.UserInfo.LoginUserData)userData).Token;
        }

        internal static void SetUserInfoToken(object userInfo, object token)
        {
            ((ResourceLibrary.Common.UserInfo)userInfo).Token = (string)token;
        }

        internal static int GetLoginUserId(object userData)
        {
            return ((ResourceLibrary.UserInfo.LoginUserData)userData).UserId;
        }

        internal static void SetUserInfoId(object userInfo, int userId)
        {
            ((ResourceLibrary.Common.UserInfo)userInfo).UserId = userId;
        }

        /// <summary>
        /// Returns the config object as is, so the UserInfo that receives it through
        /// SetUserInfoTencentConfig holds the same reference the login data holds.
        /// </summary>
        internal static object GetLoginUserTencentConfig(object userData)
        {
            return ((ResourceLibrary.UserInfo.LoginUserData)userData).TencentConfig;
        }

        internal static void SetUserInfoTencentConfig(object userInfo, object config)
        {
            ((ResourceLibrary.Common.UserInfo)userInfo).TencentConfig = (ResourceLibrary.Common.TencentConfig)config;
        }

        internal static object GetDeviceConnectFailText()
        {
            return Properties.Resources.strDeviceConectFail;
        }

        internal static object GetTipText()
        {
            return Properties.Resources.strTip;
        }

        internal static bool NeedsProjectReloadAfterSync(object dataSync)
        {
            return ((FProjectTask.DataSync)dataSync).NeedReloadProjectAfterSync;
        }

        /// <summary>
        /// Returns a string array boxed as object; a missing directory throws
        /// DirectoryNotFoundException rather than giving an empty result.
        /// </summary>
        internal static object GetDirectoryFiles(object path, object searchPattern)
        {
            return Directory.GetFiles((string)path, (string)searchPattern);
        }

        /// <summary>
        /// An empty value always matches, a null value throws ArgumentNullException, and the
        /// comparison mode decides case and culture handling.
        /// </summary>
        internal static bool StringEndsWith(object text, object value, StringComparison comparison)
        {
            return ((string)text).EndsWith((string)value, comparison);
        }

        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex plus length exceeds the text length;
        /// for "line1.dat", GetSubstring(text, 0, GetStringLength(text) - 4) takes 9 - 4 = 5
        /// characters and yields "line1".
        /// </summary>
        internal static object GetSubstring(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        /// <summary>
        /// Replaces the whole attribute set rather than adding to it, so passing
        /// FileAttributes.Normal clears ReadOnly, Hidden and the rest at once.
        /// </summary>
        internal static void SetFileAttributesPath(object path, FileAttributes attributes)
        {
            File.SetAttributes((string)path, attributes);
        }

        /// <summary>
        /// File.Move throws IOException when the destination already exists, so an existing target
        /// has to be removed first.
        /// </summary>
        internal static void MoveFilePath(object sourceFileName, object destFileName)
        {
            File.Move((string)sourceFileName, (string)destFileName);
        }

        /// <summary>
        /// Calls GetType on the instance, so a null value throws NullReferenceException instead of
        /// returning null.
        /// </summary>
        internal static Type GetObjectType(object value)
        {
            return value.GetType();
        }

        internal static void NotifyCurrentLineChanged(object contourForm, object line)
        {
            ((FSurvey.VerticalSpeedContourForm)contourForm).CurrentLineChange((FCollector.DataStruct.FSurveyLine)line);
        }

        /// <summary>
        /// Disposes only when disposing is true; with false the call does nothing, leaving the form
        /// and its handles alive.
        /// </summary>
        internal static void DisposeHostForm(object form, bool disposing)
        {
            if (disposing) ((Form)form).Dispose();
        }

        /// <summary>
        /// Turns a metadata token into a RuntimeTypeHandle; GetTypeFromRuntimeHandle then turns
        /// that handle into a Type, and a default handle gives null there.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandleFromToken(int token)
        {
            return MetadataTokens.TokenResolver.GetTypeHandle(token);
        }

        internal static Type GetTypeFromRuntimeHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Layout stays paused until ResumeLayout is called on the same control;
        /// SuspendContainerLayout below has the same body.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Begins batched initialization; the component applies its settings only once EndInit is
        /// called, so every BeginInit needs a matching EndInit.
        /// </summary>
        internal static void BeginComponentInit(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendContainerLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SetDockAllowFloatOnDoubleClick(object dockPanel, bool allow)
        {
            ((WeifenLuo.WinFormsUI.Docking.DockPanel)dockPanel).AllowFloatOnDoubleClick = allow;
        }

        /// <summary>
        /// ApplyResources sets each property found under keys of the form objectName.Property in
        /// the resource set for the current UI culture.
        /// </summary>
        internal static void ApplyComponentResources(object resources, object component, object objectName)
        {
            ((ComponentResourceManager)resources).ApplyResources(component, (string)objectName);
        }

        internal static void SetControlName2(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetToolStripBackColor(object toolStrip, Color color)
        {
            ((ToolStrip)toolStrip).BackColor = color;
        }

        /// <summary>
        /// Images on items whose ImageScaling is SizeToFit are drawn at this size.
        /// </summary>
        internal static void SetToolStripImageScalingSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        /// <summary>
        /// The cast relies on array covariance, so a ToolStripMenuItem array is accepted as a
        /// ToolStripItem array.
        /// </summary>
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        /// <summary>
        /// The menu item given here receives an entry for each open MDI child window, listed below
        /// its own drop-down items.
        /// </summary>
        internal static void SetMenuMdiWindowListItem(object menuStrip, object menuItem)
        {
            ((MenuStrip)menuStrip).MdiWindowListItem = (ToolStripMenuItem)menuItem;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static object GetNewProjectResource()
        {
            return Properties.Resources.NewProject;
        }

        /// <summary>
        /// The item raises its DoubleClick event only while this flag is true.
        /// </summary>
        internal static void SetToolStripItemDoubleClickEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).DoubleClickEnabled = enabled;
        }

        internal static object GetOpenFileResource()
        {
            return Properties.Resources.OpenFile;
        }

        internal static object GetFlowTableResource()
        {
            return Properties.Resources.FlowTable;
        }

        internal static object GetConnectsResource()
        {
            return Properties.Resources.Connects;
        }

        internal static object GetDataOutPortResource()
        {
            return Properties.Resources.DataOutPort;
        }

        internal static object GetCacheSettingResource()
        {
            return Properties.Resources.CacheSetting;
        }

        internal static object GetMapLayerResource()
        {
            return Properties.Resources.MapLayer;
        }

        /// <summary>
        /// Both Checked and Indeterminate make the item's Checked property true; only Unchecked
        /// makes it false.
        /// </summary>
        internal static void SetToolStripMenuItemCheckState(object menuItem, CheckState state)
        {
            ((ToolStripMenuItem)menuItem).CheckState = state;
        }

        internal static object GetCmdLogResource()
        {
            return Properties.Resources.CMDLog;
        }

        internal static object GetFlowSummaryResource()
        {
            return Properties.Resources.FlowSummary1;
        }

        internal static object GetPlanLineResource()
        {
            return Properties.Resources.PlanLine;
        }

        internal static object GetNavigationResource()
        {
            return Properties.Resources.Navigation;
        }

        internal static object GetRtCameraResource()
        {
            return Properties.Resources.RtCamera;
        }

        internal static object GetLanguageResource()
        {
            return Properties.Resources.Language;
        }

        internal static object GetStopLaunchResource()
        {
            return Properties.Resources.StopLanuch;
        }

        internal static object GetDigitalTestResource()
        {
            return Properties.Resources.DigitalTest;
        }

        internal static object GetCalibrationResource()
        {
            return Properties.Resources.Calibration_;
        }

        internal static object GetTimeScaleResource()
        {
            return Properties.Resources.TimeCale;
        }

        internal static object GetBeamCorrectResource()
        {
            return Properties.Resources.BeamCorrect;
        }

        internal static object GetSerialPortResource()
        {
            return Properties.Resources.SerialPort;
        }

        internal static object GetUpgradeResource()
        {
            return Properties.Resources.Upgrade;
        }

        internal static object GetCommunicationModeResource()
        {
            return Properties.Resources.CommunicationMode;
        }

        internal static object GetWorkingModeResource()
        {
            return Properties.Resources.WorkingMode;
        }

        internal static object GetDiskManageResource()
        {
            return Properties.Resources.DiskManage;
        }

        internal static object GetSettingResource()
        {
            return Properties.Resources.setting;
        }

        internal static object GetUserGuideResource()
        {
            return Properties.Resources.UserGuide;
        }

        internal static object GetDeveloperModeResource()
        {
            return Properties.Resources.DeveloperMode;
        }

        internal static object GetUpdateCheckResource()
        {
            return Properties.Resources.UpdateCheck;
        }

        internal static object GetRightVersionResource()
        {
            return Properties.Resources.Right_Version;
        }

        /// <summary>
        /// SystemColors values follow the user's current Windows color scheme instead of a fixed
        /// RGB value.
        /// </summary>
        internal static Color GetWindowSystemColor()
        {
            return SystemColors.Window;
        }

        internal static void SetDockBackColor(object dockPanel, Color color)
        {
            ((WeifenLuo.WinFormsUI.Docking.DockPanel)dockPanel).DockBackColor = color;
        }

        internal static void SetDockLeftPortion(object dockPanel, double portion)
        {
            ((WeifenLuo.WinFormsUI.Docking.DockPanel)dockPanel).DockLeftPortion = portion;
        }

        internal static void SetDockRightPortion(object dockPanel, double portion)
        {
            ((WeifenLuo.WinFormsUI.Docking.DockPanel)dockPanel).DockRightPortion = portion;
        }

        internal static void SetDockDocumentStyle(object dockPanel, WeifenLuo.WinFormsUI.Docking.DocumentStyle style)
        {
            ((WeifenLuo.WinFormsUI.Docking.DockPanel)dockPanel).DocumentStyle = style;
        }

        internal static void SetStatusStripLayoutStyle(object statusStrip, ToolStripLayoutStyle style)
        {
            ((StatusStrip)statusStrip).LayoutStyle = style;
        }

        internal static void SetStatusStripShowItemToolTips(object statusStrip, bool show)
        {
            ((StatusStrip)statusStrip).ShowItemToolTips = show;
        }

        /// <summary>
        /// BorderStyle is drawn only on the sides listed here, so a style set through
        /// SetStatusLabelBorderStyle does not show while the sides are None.
        /// </summary>
        internal static void SetStatusLabelBorderSides(object label, ToolStripStatusLabelBorderSides sides)
        {
            ((ToolStripStatusLabel)label).BorderSides = sides;
        }

        internal static void SetStatusLabelBorderStyle(object label, Border3DStyle style)
        {
            ((ToolStripStatusLabel)label).BorderStyle = style;
        }

        internal static Color GetDesktopSystemColor()
        {
            return SystemColors.Desktop;
        }

        internal static void SetToolStripItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        /// <summary>
        /// Right alignment takes effect only when the strip's layout style stacks items with
        /// overflow; with other layout styles it is ignored.
        /// </summary>
        internal static void SetStatusLabelAlignment(object label, ToolStripItemAlignment alignment)
        {
            ((ToolStripStatusLabel)label).Alignment = alignment;
        }

        internal static void SetToolStripItemMargin(object item, Padding margin)
        {
            ((ToolStripItem)item).Margin = margin;
        }

        /// <summary>
        /// With false, items that do not fit are hidden instead of moved into an overflow
        /// drop-down.
        /// </summary>
        internal static void SetToolStripCanOverflow(object toolStrip, bool canOverflow)
        {
            ((ToolStrip)toolStrip).CanOverflow = canOverflow;
        }

        internal static void SetToolStripGripStyle(object toolStrip, ToolStripGripStyle style)
        {
            ((ToolStrip)toolStrip).GripStyle = style;
        }

        /// <summary>
        /// ToolStripRenderMode.Custom cannot be assigned directly and throws NotSupportedException;
        /// a custom look has to be set through the Renderer property.
        /// </summary>
        internal static void SetToolStripRenderMode(object toolStrip, ToolStripRenderMode mode)
        {
            ((ToolStrip)toolStrip).RenderMode = mode;
        }

        /// <summary>
        /// Adding a control that already belongs to another collection removes it from its former
        /// parent first.
        /// </summary>
        internal static void AddControlToCollection(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static void SetTrackBarTickStyle(object trackBar, TickStyle style)
        {
            ((TrackBar)trackBar).TickStyle = style;
        }

        internal static void SetToolStripPanelOrientation(object panel, Orientation orientation)
        {
            ((ToolStripPanel)panel).Orientation = orientation;
        }

        internal static void SetToolStripPanelRenderMode(object panel, ToolStripRenderMode mode)
        {
            ((ToolStripPanel)panel).RenderMode = mode;
        }

        /// <summary>
        /// RowMargin sets the spacing around each row of tool strips the panel holds, and the
        /// orientation set above decides whether those rows run across or down.
        /// </summary>
        internal static void SetToolStripPanelRowMargin(object panel, Padding margin)
        {
            ((ToolStripPanel)panel).RowMargin = margin;
        }
    }


}
