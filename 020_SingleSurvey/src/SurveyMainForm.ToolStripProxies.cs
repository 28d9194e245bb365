using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib;
using Survey;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SingleSurvey {
    public partial class SurveyMainForm : BaseForm {
        /// <summary>
        /// These helpers take object and cast inside. A wrong type throws InvalidCastException and
        /// a null target throws NullReferenceException, both at the call site rather than at
        /// compile time.
        /// </summary>
        internal static void SetItemBackgroundImage(object item, object image) {
            ((ToolStripItem)item).BackgroundImage = (Image)image;
        }

        internal static void SetItemBackgroundImageLayout(object item, ImageLayout layout) {
            ((ToolStripItem)item).BackgroundImageLayout = layout;
        }

        /// <summary>
        /// Every suspend must be matched by a resume on the same control. Otherwise layout stays
        /// suspended and child controls stop repositioning.
        /// </summary>
        internal static void SuspendControlLayout(object control) {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// This also calls SuspendLayout, so it needs the same matching resume.
        /// </summary>
        internal static void BeginControlLayout(object control) {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// The name is the resource key prefix used to look up the component's stored properties. A
        /// name with no matching entries leaves the component unchanged.
        /// </summary>
        internal static void ApplyComponentResources(object resources, object component, object name) {
            ((ComponentResourceManager)resources).ApplyResources(component, (string)name);
        }

        internal static void SetControlName(object control, object name) {
            ((Control)control).Name = (string)name;
        }

        /// <summary>
        /// Child index sets the z-order and, for docked controls, the docking order. Index 0 is the
        /// front and is docked last.
        /// </summary>
        internal static void SetControlChildIndex(object controls, object child, int index) {
            ((Control.ControlCollection)controls).SetChildIndex((Control)child, index);
        }

        /// <summary>
        /// With performLayout true, any layout deferred while suspended is applied at once. With
        /// false, it waits for the next layout pass.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// This behaves the same as ResumeControlLayout.
        /// </summary>
        internal static void EndControlLayout(object control, bool performLayout) {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// This follows the user's Windows color scheme, so it can change between machines.
        /// </summary>
        internal static Color GetControlTextColor() {
            return SystemColors.ControlText;
        }

        /// <summary>
        /// Magenta is the color commonly marked as transparent in toolbar bitmaps. It pairs with
        /// SetItemImageTransparentColor.
        /// </summary>
        internal static Color GetMagentaColor() {
            return Color.Magenta;
        }

        internal static void SetItemImageTransparentColor(object item, Color color) {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        internal static void SetItemName(object item, object name) {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetItemTextAlign(object item, ContentAlignment alignment) {
            ((ToolStripItem)item).TextAlign = alignment;
        }

        internal static void SetItemTextImageRelation(object item, TextImageRelation relation) {
            ((ToolStripItem)item).TextImageRelation = relation;
        }

        /// <summary>
        /// Resource getters return object so callers cast to Image or string themselves. A missing
        /// resource yields null.
        /// </summary>
        internal static object GetSwitchLineImage() {
            return Properties.Resources.switchLine;
        }

        internal static object GetSwitchLineText() {
            return Properties.Resources.StringSwitchLine;
        }

        internal static object GetDrawLineImage() {
            return Properties.Resources.DrawLine;
        }

        internal static object GetPlanLinesWindowText() {
            return Properties.Resources.StringPlanLinesWindow;
        }

        internal static object GetDrawLineText() {
            return Properties.Resources.StringDrawLine;
        }

        internal static object GetChannelImage() {
            return Properties.Resources.channel;
        }

        internal static object GetChannelLayoutText() {
            return Properties.Resources.StringChannelLayout;
        }

        internal static object GetAreaPlanImage() {
            return Properties.Resources.AreaPlan;
        }

        internal static object GetAreaLayoutText() {
            return Properties.Resources.StringAreaLayout;
        }

        internal static object GetParallelPlanImage() {
            return Properties.Resources.ParallelPlan;
        }

        internal static object GetParallelLayoutText() {
            return Properties.Resources.StringParalleLayout;
        }

        internal static object GetVerticalPlanImage() {
            return Properties.Resources.VerticalPlan;
        }

        internal static object GetVerticalLayoutText() {
            return Properties.Resources.StringVerticlaLayout;
        }

        internal static object GetSectorPlanImage() {
            return Properties.Resources.SectorPlan;
        }

        internal static object GetSectorLayoutText() {
            return Properties.Resources.StringSectorLayout;
        }

        internal static object GetSemiImage() {
            return Properties.Resources.Semi;
        }

        internal static object GetSemiLineLayoutText() {
            return Properties.Resources.StringSemiLineLayout;
        }

        /// <summary>
        /// Returns the index at which the item was added.
        /// </summary>
        internal static int AddToolStripItem(object items, object item) {
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        /// <summary>
        /// Handlers are added with +=, so calling this twice for one item runs the handler twice
        /// per event.
        /// </summary>
        internal static void AddItemMouseEnter(object item, object handler) {
            ((ToolStripItem)item).MouseEnter += (EventHandler)handler;
        }

        internal static void AddItemMouseLeave(object item, object handler) {
            ((ToolStripItem)item).MouseLeave += (EventHandler)handler;
        }

        internal static object GetDownArrowImage() {
            return Properties.Resources.downArrow;
        }

        internal static object GetItemToolTipText(object item) {
            return ((ToolStripItem)item).ToolTipText;
        }

        internal static object GetUpModeChangeText() {
            return Properties.Resources.StrUpModeChange;
        }

        internal static Color GetButtonBackColor(object theme) {
            return ((HCollector.DataSturct.ThemeStyle)theme).Button_backcolor;
        }

        internal static object GetWindowsText() {
            return Properties.Resources.StringWindows;
        }

        internal static object GetStatusFormText() {
            return Properties.Resources.StringStatusForm;
        }

        internal static object GetYawFormText() {
            return Properties.Resources.StringYawForm;
        }

        internal static object GetSounderFormText() {
            return Properties.Resources.StringSounderForm;
        }

        internal static object GetAlarmInfoText() {
            return Properties.Resources.StrAlarmInfo;
        }

        internal static object GetCameraText() {
            return Properties.Resources.StrCamera;
        }

        internal static object GetSettingImage() {
            return Properties.Resources.Setting2;
        }

        internal static object GetParamSettingsText() {
            return Properties.Resources.StringParamSettings;
        }

        internal static object GetSurveyFilesImage() {
            return Properties.Resources.surveyFiles;
        }

        internal static object GetSurveyFileText() {
            return Properties.Resources.StringSurveyFile;
        }

        internal static object GetLayersImage() {
            return Properties.Resources.Layers;
        }

        internal static object GetLayersText() {
            return Properties.Resources.StrLayers;
        }

        internal static object GetTargetImage() {
            return Properties.Resources.Target;
        }

        internal static object GetNavigationText() {
            return Properties.Resources.StringNavigation;
        }

        internal static object GetCameraImage() {
            return Properties.Resources.camera;
        }

        internal static object GetDxfImage() {
            return Properties.Resources.dxf;
        }

        internal static object GetWindowLayoutSetText() {
            return Properties.Resources.StringWindowLayoutSet;
        }

        internal static object GetWindowLayoutNewText() {
            return Properties.Resources.StringWindowLayoutNew;
        }

        internal static object GetWindowLayoutResetText() {
            return Properties.Resources.StringWindowLayoutReset;
        }

        internal static object GetLayoutImage() {
            return Properties.Resources.layout;
        }

        internal static object GetWindowsLayoutText() {
            return Properties.Resources.StringWindowsLayout;
        }

        internal static object GetNextLineImage() {
            return Properties.Resources.NextLine;
        }

        internal static object GetNextLineText() {
            return Properties.Resources.StringNextLine;
        }

        internal static object GetLastLineImage() {
            return Properties.Resources.LastLine;
        }

        internal static object GetPreLineText() {
            return Properties.Resources.StringPreLine;
        }

        internal static object GetReverseLineImage() {
            return Properties.Resources.ReverseLine;
        }

        internal static object GetReversePlanLineText() {
            return Properties.Resources.StringReversePlanLine;
        }

        /// <summary>
        /// An index above the current item count throws ArgumentOutOfRangeException. An index equal
        /// to the count appends the item.
        /// </summary>
        internal static void InsertToolStripItem(object items, int index, object item) {
            ((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
        }

        /// <summary>
        /// Returns -1 when the item is not in the collection.
        /// </summary>
        internal static int IndexOfToolStripItem(object items, object item) {
            return ((ToolStripItemCollection)items).IndexOf((ToolStripItem)item);
        }

        /// <summary>
        /// OperationStart and OperationEnd are subscribed separately. Code that relies on seeing
        /// both should register both.
        /// </summary>
        internal static void AddOperationEnd(object viewer, object handler) {
            ((ControlLib.LayerViewer)viewer).OperationEnd += (EventHandler)handler;
        }

        internal static void AddControlMouseMove(object control, object handler) {
            ((Control)control).MouseMove += (MouseEventHandler)handler;
        }

        internal static void AddControlMouseDoubleClick(object control, object handler) {
            ((Control)control).MouseDoubleClick += (MouseEventHandler)handler;
        }

        internal static void AddControlMouseDown(object control, object handler) {
            ((Control)control).MouseDown += (MouseEventHandler)handler;
        }

        internal static void AddControlMouseUp(object control, object handler) {
            ((Control)control).MouseUp += (MouseEventHandler)handler;
        }

        internal static void AddOperationStart(object viewer, object handler) {
            ((ControlLib.LayerViewer)viewer).OperationStart += (EventHandler)handler;
        }

        /// <summary>
        /// Tag accepts any object, and readers must cast it back to the type stored here.
        /// </summary>
        internal static void SetControlTag(object control, object tag) {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// A TopMost form stays above non-topmost windows even when it loses focus.
        /// </summary>
        internal static void SetFormTopMost(object form, bool topMost) {
            ((Form)form).TopMost = topMost;
        }

        internal static void AddControlSizeChanged(object control, object handler) {
            ((Control)control).SizeChanged += (EventHandler)handler;
        }

        internal static void AddFormShown(object form, object handler) {
            ((Form)form).Shown += (EventHandler)handler;
        }

        internal static void AddControlVisibleChanged(object control, object handler) {
            ((Control)control).VisibleChanged += (EventHandler)handler;
        }

        internal static void AddControlLocationChanged(object control, object handler) {
            ((Control)control).LocationChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Raises the change notification on the given survey info so that subscribers re-read
        /// sounder settings.
        /// </summary>
        internal static void RaiseSingleSounderChanged(object surveyInfo) {
            ((SingleSurveyInfo)surveyInfo).OnSingleSounderChanged();
        }

        internal static void CallSurveyInit(object form) {
            ((SurveyMainForm)form).SurveyInit();
        }

#if OTHER_MAP_ENGINE // CallInitDevices: uncalled; calls InitDevices, which stays out
        internal static void CallInitDevices(object form) {
            ((SurveyMainForm)form).InitDevices();
        }
#endif

        /// <summary>
        /// Replaces the display config the persistor uses for later saves and loads.
        /// </summary>
        internal static void SetCurDisplay(object persistor, object display) {
            ((LayoutPersistor)persistor).CurDisplay = (DisplayConfig)display;
        }

        /// <summary>
        /// Invoking a null handler throws NullReferenceException, so a delegate must be assigned
        /// first.
        /// </summary>
        internal static void InvokeLayoutShowAsXml(object handler) {
            ((SurveyMainForm.LayoutShowAsXMLEventHandler)handler).Invoke();
        }

        internal static void CallInitViewerCursor(object form) {
            ((SurveyMainForm)form).InitViewerCursor();
        }

        internal static void CallChartMapInit(object form) {
            ((SurveyMainForm)form).ChartMapInit();
        }

        internal static void CallMarkToolInit(object form) {
            ((SurveyMainForm)form).MarkToolInit();
        }

        /// <summary>
        /// Reads the stored marks into the manager. This should run after mark tool initialisation
        /// so the marks have somewhere to be shown.
        /// </summary>
        internal static void LoadMarks(object markManager) {
            ((SurveyLib.MarkManager)markManager).Load();
        }

        internal static void CallPlanLineInit(object form) {
            ((SurveyMainForm)form).PlanLineInit();
        }

        /// <summary>
        /// ScaleChanged fires on zoom, so its handler runs often and should stay cheap.
        /// </summary>
        internal static void AddScaleChanged(object layer, object handler) {
            ((Collector.CoordinateLayer)layer).ScaleChanged += (EventHandler)handler;
        }

        internal static object GetDatumPar(object coord) {
            return ((HiMaxCoord)coord).DatumPar;
        }

        private sealed partial class GpsOutputContext {
            /// <summary>
            /// These fields hold the state this context reads when its handlers run. They must be
            /// set before any handler is subscribed.
            /// </summary>
            public SurveyMainForm form;
            public TrackRecord trackPos;
            public GPSInfo newGpsInfo;
            public string[] alarmInfo;
            public bool bMarkEvent;
            public SingleRecord lastRecord;

#if OTHER_MAP_ENGINE // SurveyInfoChanged: uncalled; written against members this build's classes lack
            /// <summary>
            /// This handler and SurveyInfoRefreshed do the same refresh, so either event brings the
            /// display up to date with the form's current SurveyInfo.
            /// </summary>
            internal void SurveyInfoChanged(object sender, EventArgs e) {
                RefreshSurveyInfo(this.form.SurveyInfo);
            }
#endif

#if OTHER_MAP_ENGINE // SurveyInfoRefreshed: uncalled; RefreshSurveyInfo is no member here
            internal void SurveyInfoRefreshed(object sender, EventArgs e) {
                RefreshSurveyInfo(this.form.SurveyInfo);
            }
#endif

#if OTHER_MAP_ENGINE // SendOutputMessages: uncalled; written against members this build's classes lack
            /// <summary>
            /// Runs after each survey update and sends the current track position to the output
            /// ports. The index passed is the current data index plus one, so a current index of 0
            /// goes out as 1 and 41 goes out as 42.
            /// </summary>
            internal void SendOutputMessages(object sender, EventArgs e) {
                // GGA is sent only when a GGA output has been configured. A null outPutGGA means
                // no GGA message for this update.
                if (this.form.outPutGGA != null) {
                    this.form.sendMessage(this.form.outPutGGA, GetCurDataIndex(this.form.surveyLineManager) + 1, this.trackPos);
                }
                // One RMC send happens for each format that has IsUseRMC set. Two such formats in
                // the list send the same position twice per update.
                foreach (SingleSurvey.Controls.OutPortFormat format in this.form.outPutFormatList) {
                    if (format.IsUseRMC) {
                        if (this.form.outPutRMC == null) {
                            continue;
                        }
                        this.form.sendMessage(this.form.outPutRMC, GetCurDataIndex(this.form.surveyLineManager) + 1, this.trackPos);
                    }
                }
            }
#endif
        }
    }
}
