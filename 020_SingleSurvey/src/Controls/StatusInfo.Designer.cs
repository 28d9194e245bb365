namespace SingleSurvey.Controls
{
    using System;
    
    
    /// <summary>
    /// 状态信息窗口
    /// </summary>
    public partial class StatusInfo : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusSurveyBottomElevation() {
            return SingleSurvey.Properties.Resources.StrStatusSurveyBottomElevation;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusSurveySurveyLine() {
            return SingleSurvey.Properties.Resources.StrStatusSurveySurveyLine;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusSurveyDataCollection() {
            return SingleSurvey.Properties.Resources.StrStatusSurveyDataCollection;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusSurveyMarking() {
            return SingleSurvey.Properties.Resources.StrStatusSurveyMarking;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusAttitudeRoll() {
            return SingleSurvey.Properties.Resources.StrStatusAttitudeRoll;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusAttitudePitch() {
            return SingleSurvey.Properties.Resources.StrStatusAttitudePitch;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusAttitudeHeave() {
            return SingleSurvey.Properties.Resources.StrStatusAttitudeHeave;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusAttitudeHeading() {
            return SingleSurvey.Properties.Resources.StrStatusAttitudeHeading;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrStatusGPSLOG() {
            return SingleSurvey.Properties.Resources.StrStatusGPSLOG;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrDraught() {
            return SingleSurvey.Properties.Resources.StrDraught;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStringDepthD() {
            return SingleSurvey.Properties.Resources.StringDepthD;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrTemp() {
            return SingleSurvey.Properties.Resources.StrTemp;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStrSoundVolocity() {
            return SingleSurvey.Properties.Resources.StrSoundVolocity;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetColorWhite() {
            return System.Drawing.Color.White;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddGridRow(object target, object value) {
            return ((System.Windows.Forms.DataGridViewRowCollection)(target)).Add(((System.Windows.Forms.DataGridViewRow)(value)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRows(object target) {
            return ((System.Windows.Forms.DataGridView)(target)).SelectedRows;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object target) {
            return ((System.Windows.Forms.BaseCollection)(target)).Count;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object target) {
            return ((System.Windows.Forms.BaseCollection)(target)).GetEnumerator();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object target) {
            return ((System.Windows.Forms.ToolStripItem)(target)).Text;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float ParseFloat(object target) {
            return float.Parse(((string)(target)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetPickerColor(object target) {
            return ((HCollector.Controls.ColorPicker)(target)).Color;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCheckBoxChecked(object target) {
            return ((System.Windows.Forms.CheckBox)(target)).Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object target, object owner, object value) {
            ((System.Reflection.FieldInfo)(target)).SetValue(owner, value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object target) {
            return ((System.Windows.Forms.Control)(target)).Text;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object left, object right) {
            return (((string)(left)) != ((string)(right)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object target) {
            return ((System.IO.Stream)(target)).Length;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStream(object target, object buffer, int offset, int count) {
            return ((System.IO.Stream)(target)).Read(((byte[])(buffer)), offset, count);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInheritedStyle(object target) {
            return ((System.Windows.Forms.DataGridViewBand)(target)).InheritedStyle;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellStyleFont(object target) {
            return ((System.Windows.Forms.DataGridViewCellStyle)(target)).Font;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetFontSize(object target) {
            return ((System.Drawing.Font)(target)).Size;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetCellStyleForeColor(object target) {
            return ((System.Windows.Forms.DataGridViewCellStyle)(target)).ForeColor;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetFontBold(object target) {
            return ((System.Drawing.Font)(target)).Bold;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object target, bool value) {
            ((System.Windows.Forms.CheckBox)(target)).Checked = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDataRowInfoCount(object target) {
            return ((System.Collections.Generic.List<StatusInfo.DataRowInfo>)(target)).Count;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)(target)).Text = ((string)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPickerColor(object target, System.Drawing.Color value) {
            ((HCollector.Controls.ColorPicker)(target)).Color = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripComboBoxItems(object target) {
            return ((System.Windows.Forms.ToolStripComboBox)(target)).Items;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveComboItem(object target, object value) {
            ((System.Windows.Forms.ComboBox.ObjectCollection)(target)).Remove(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object target, object value) {
            return ((System.Windows.Forms.ComboBox.ObjectCollection)(target)).Add(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object target) {
            return ((System.Windows.Forms.ComboBox)(target)).Items;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value) {
            ((System.Windows.Forms.Control)(target)).Text = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object target, bool value) {
            ((StatusInfo)(target)).Dispose(value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object target) {
            ((System.Windows.Forms.Control)(target)).SuspendLayout();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitComponent(object target) {
            ((System.ComponentModel.ISupportInitialize)(target)).BeginInit();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendChildLayout(object target) {
            ((System.Windows.Forms.Control)(target)).SuspendLayout();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyComponentResources(object target, object component, object name) {
            ((System.ComponentModel.ComponentResourceManager)(target)).ApplyResources(component, ((string)(name)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGripStyle(object target, System.Windows.Forms.ToolStripGripStyle value) {
            ((System.Windows.Forms.ToolStrip)(target)).GripStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object target) {
            return ((System.Windows.Forms.ToolStrip)(target)).Items;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object target, object value) {
            ((System.Windows.Forms.ToolStripItemCollection)(target)).AddRange(((System.Windows.Forms.ToolStripItem[])(value)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value) {
            ((System.Windows.Forms.Control)(target)).Name = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object target, System.Windows.Forms.ToolStripItemDisplayStyle value) {
            ((System.Windows.Forms.ToolStripItem)(target)).DisplayStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)(target)).Name = ((string)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)(target)).Click += ((System.EventHandler)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownStyle(object target, System.Windows.Forms.ComboBoxStyle value) {
            ((System.Windows.Forms.ToolStripComboBox)(target)).DropDownStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object target, object name) {
            return ((System.Resources.ResourceManager)(target)).GetString(((string)(name)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboItems(object target, object value) {
            ((System.Windows.Forms.ComboBox.ObjectCollection)(target)).AddRange(((object[])(value)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddToolStripComboSelectedIndexChangedHandler(object target, object value) {
            ((System.Windows.Forms.ToolStripComboBox)(target)).SelectedIndexChanged += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object target, int value) {
            ((System.Windows.Forms.Timer)(target)).Interval = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object target, object value) {
            ((System.Windows.Forms.Timer)(target)).Tick += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object target, bool value) {
            ((System.Windows.Forms.DataGridView)(target)).AllowUserToAddRows = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToDeleteRows(object target, bool value) {
            ((System.Windows.Forms.DataGridView)(target)).AllowUserToDeleteRows = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeColumnsMode(object target, System.Windows.Forms.DataGridViewAutoSizeColumnsMode value) {
            ((System.Windows.Forms.DataGridView)(target)).AutoSizeColumnsMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeRowsMode(object target, System.Windows.Forms.DataGridViewAutoSizeRowsMode value) {
            ((System.Windows.Forms.DataGridView)(target)).AutoSizeRowsMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemControlColor() {
            return System.Drawing.SystemColors.Control;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightSizeMode(object target, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode value) {
            ((System.Windows.Forms.DataGridView)(target)).ColumnHeadersHeightSizeMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersVisible(object target, bool value) {
            ((System.Windows.Forms.DataGridView)(target)).ColumnHeadersVisible = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object target) {
            return ((System.Windows.Forms.DataGridView)(target)).Columns;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddGridColumns(object target, object value) {
            ((System.Windows.Forms.DataGridViewColumnCollection)(target)).AddRange(((System.Windows.Forms.DataGridViewColumn[])(value)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellAlignment(object target, System.Windows.Forms.DataGridViewContentAlignment value) {
            ((System.Windows.Forms.DataGridViewCellStyle)(target)).Alignment = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemControlTextColor() {
            return System.Drawing.SystemColors.ControlText;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemHighlightColor() {
            return System.Drawing.SystemColors.Highlight;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionBackColor(object target, System.Drawing.Color value) {
            ((System.Windows.Forms.DataGridViewCellStyle)(target)).SelectionBackColor = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemHighlightTextColor() {
            return System.Drawing.SystemColors.HighlightText;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionForeColor(object target, System.Drawing.Color value) {
            ((System.Windows.Forms.DataGridViewCellStyle)(target)).SelectionForeColor = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellWrapMode(object target, System.Windows.Forms.DataGridViewTriState value) {
            ((System.Windows.Forms.DataGridViewCellStyle)(target)).WrapMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridDefaultCellStyle(object target, object value) {
            ((System.Windows.Forms.DataGridView)(target)).DefaultCellStyle = ((System.Windows.Forms.DataGridViewCellStyle)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEnableHeadersVisualStyles(object target, bool value) {
            ((System.Windows.Forms.DataGridView)(target)).EnableHeadersVisualStyles = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemWindowTextColor() {
            return System.Drawing.SystemColors.WindowText;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersDefaultCellStyle(object target, object value) {
            ((System.Windows.Forms.DataGridView)(target)).RowHeadersDefaultCellStyle = ((System.Windows.Forms.DataGridViewCellStyle)(value));
        }
        

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object target, bool value) {
            ((System.Windows.Forms.DataGridView)(target)).RowHeadersVisible = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersWidthSizeMode(object target, System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode value) {
            ((System.Windows.Forms.DataGridView)(target)).RowHeadersWidthSizeMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetSystemWindowColor() {
            return System.Drawing.SystemColors.Window;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowsDefaultCellStyle(object target, object value) {
            ((System.Windows.Forms.DataGridView)(target)).RowsDefaultCellStyle = ((System.Windows.Forms.DataGridViewCellStyle)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowTemplate(object target) {
            return ((System.Windows.Forms.DataGridView)(target)).RowTemplate;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object target, int value) {
            ((System.Windows.Forms.DataGridViewRow)(target)).Height = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridSelectionMode(object target, System.Windows.Forms.DataGridViewSelectionMode value) {
            ((System.Windows.Forms.DataGridView)(target)).SelectionMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddGridSelectionChangedHandler(object target, object value) {
            ((System.Windows.Forms.DataGridView)(target)).SelectionChanged += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object target, object value) {
            ((System.Windows.Forms.DataGridViewColumn)(target)).Name = ((string)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object target, bool value) {
            ((System.Windows.Forms.DataGridViewBand)(target)).ReadOnly = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object target, bool value) {
            ((System.Windows.Forms.ButtonBase)(target)).UseVisualStyleBackColor = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object target, object value) {
            ((System.Windows.Forms.CheckBox)(target)).CheckedChanged += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetColorRed() {
            return System.Drawing.Color.Red;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPickerEnableText(object target, bool value) {
            ((HCollector.Controls.ColorPicker)(target)).EnableText = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object target, bool value) {
            ((System.Windows.Forms.ListControl)(target)).FormattingEnabled = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboSelectedIndexChangedHandler(object target, object value) {
            ((System.Windows.Forms.ComboBox)(target)).SelectedIndexChanged += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object target, System.Windows.Forms.AutoScaleMode value) {
            ((System.Windows.Forms.ContainerControl)(target)).AutoScaleMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object target) {
            return ((System.Windows.Forms.Control)(target)).Controls;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object target, object value) {
            ((System.Windows.Forms.Control.ControlCollection)(target)).Add(((System.Windows.Forms.Control)(value)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object target, System.Windows.Forms.FormBorderStyle value) {
            ((System.Windows.Forms.Form)(target)).FormBorderStyle = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object target, bool value) {
            ((System.Windows.Forms.Form)(target)).MaximizeBox = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object target, bool value) {
            ((System.Windows.Forms.Form)(target)).MinimizeBox = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormName(object target, object value) {
            ((System.Windows.Forms.Control)(target)).Name = ((string)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormTopMost(object target, bool value) {
            ((System.Windows.Forms.Form)(target)).TopMost = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object target, object value) {
            ((System.Windows.Forms.Form)(target)).FormClosing += ((System.Windows.Forms.FormClosingEventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object target, object value) {
            ((System.Windows.Forms.Form)(target)).Load += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLeaveHandler(object target, object value) {
            ((System.Windows.Forms.Control)(target)).Leave += ((System.EventHandler)(value));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool value) {
            ((System.Windows.Forms.Control)(target)).ResumeLayout(value);
        }
    }
}
