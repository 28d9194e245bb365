/*
 * Static helpers for the CoordSetCE control, in three groups. Getters hand back Resource entries
 * as label text. Accessors cast an object argument to a header, datum, editor or WinForms type and
 * then read or write one member. Thin wrappers cover string and list-view operations. Every
 * argument whose type matters arrives as object, so typing is checked only at run time by the cast
 * inside each helper. No helper keeps state, so each result depends only on its arguments and on
 * Resource.
 */
namespace QUADATIA.CoordSetCE
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;
    using QUADATIA.CoordSetCE.ctl;
    
    public partial class CoordSetCE : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns the resource value typed as object, so a caller that needs a string must cast
        /// it; every resource getter in this class follows the same pattern.
        /// </summary>
        internal static object GetPaneParKText()
        {
            return Resource.IDS_PANEPAR_K;
        }
        
        internal static object GetPaneParTText()
        {
            return Resource.IDS_PANEPAR_T;
        }
        
        /// <summary>
        /// The PaneTgo getters read entries separate from the PanePar ones, so the K and T labels
        /// of the two groups can carry different text.
        /// </summary>
        internal static object GetPaneTgoDxText()
        {
            return Resource.IDS_PANE_TGOPANE_DX;
        }
        
        internal static object GetPaneTgoDyText()
        {
            return Resource.IDS_PANE_TGOPANE_DY;
        }
        
        internal static object GetPaneTgoKText()
        {
            return Resource.IDS_PANE_TGOPANE_K;
        }
        
        internal static object GetPaneTgoTText()
        {
            return Resource.IDS_PANE_TGOPANE_T;
        }
        
        internal static object GetPaneTgoX0Text()
        {
            return Resource.IDS_PANE_TGOPANE_X0;
        }
        
        internal static object GetPaneTgoY0Text()
        {
            return Resource.IDS_PANE_TGOPANE_Y0;
        }
        
        internal static object GetPaneGridNameText()
        {
            return Resource.IDS_PANEGRID_NAME;
        }
        
        /// <summary>
        /// A head of any other type throws InvalidCastException, and a null head passes the cast
        /// and then throws NullReferenceException when Name is read; every ZHDBINHead accessor here
        /// behaves the same way.
        /// </summary>
        internal static object GetBinHeadName(object head)
        {
            return ((ZHDBINHead)(head)).Name;
        }
        
        internal static object GetPaneGridGlamnText()
        {
            return Resource.IDS_PANEGRID_GLAMN;
        }
        
        /// <summary>
        /// The numeric accessors return double or int, while the sz accessors from
        /// GetBinHeadGlamnString on return their field typed as object with no conversion.
        /// </summary>
        internal static double GetBinHeadGlamn(object head)
        {
            return ((ZHDBINHead)(head)).GLAMN;
        }
        
        internal static object GetPaneGridGlamxText()
        {
            return Resource.IDS_PANEGRID_GLAMX;
        }
        
        internal static double GetBinHeadGlamx(object head)
        {
            return ((ZHDBINHead)(head)).GLAMX;
        }
        
        internal static object GetPaneGridGlomnText()
        {
            return Resource.IDS_PANEGRID_GLOMN;
        }
        
        internal static double GetBinHeadGlomn(object head)
        {
            return ((ZHDBINHead)(head)).GLOMN;
        }
        
        internal static object GetPaneGridGlomxText()
        {
            return Resource.IDS_PANEGRID_GLOMX;
        }
        
        internal static double GetBinHeadGlomx(object head)
        {
            return ((ZHDBINHead)(head)).GLOMX;
        }
        
        internal static object GetPaneGridNlaText()
        {
            return Resource.IDS_PANEGRID_NLA;
        }
        
        /// <summary>
        /// NLA and NLO come back as int, unlike the double-typed GLAMN, GLAMX, GLOMN, GLOMX, DLA
        /// and DLO accessors.
        /// </summary>
        internal static int GetBinHeadNla(object head)
        {
            return ((ZHDBINHead)(head)).NLA;
        }
        
        internal static object GetPaneGridNloText()
        {
            return Resource.IDS_PANEGRID_NLO;
        }
        
        internal static int GetBinHeadNlo(object head)
        {
            return ((ZHDBINHead)(head)).NLO;
        }
        
        internal static object GetPaneGridDlaText()
        {
            return Resource.IDS_PANEGRID_DLA;
        }
        
        internal static double GetBinHeadDla(object head)
        {
            return ((ZHDBINHead)(head)).DLA;
        }
        
        internal static object GetPaneGridDloText()
        {
            return Resource.IDS_PANEGRID_DLO;
        }
        
        internal static double GetBinHeadDlo(object head)
        {
            return ((ZHDBINHead)(head)).DLO;
        }

        /// <summary>
        /// This helper only assigns PolyFit, and ShowPolyFitToUI is the separate helper that calls
        /// Show2UI, so a caller that wants the values shown calls that one afterwards.
        /// </summary>
        internal static void SetPolyFit(object editor, ParaPolyFit value)
        {
            ((ctlParaPolyFitEditor)(editor)).PolyFit = value;
        }
        
        internal static void ShowPolyFitToUI(object editor)
        {
            ((ctlParaPolyFitEditor)(editor)).Show2UI();
        }
        
        /// <summary>
        /// The int is stored as given with no range check here, so any value the caller passes
        /// reaches the datum.
        /// </summary>
        internal static void SetPaneModel(object datum, int model)
        {
            ((QUADATIADatumPar)(datum)).PaneModel = model;
        }
        
        /// <summary>
        /// The HFixTgo getters and the HFixFree getters further down read separate entries for the
        /// same H0, Kb and Kl names, so the two groups can carry different label text.
        /// </summary>
        internal static object GetHFixTgoH0Text()
        {
            return Resource.IDS_HFIX_TGO_H0;
        }
        
        internal static object GetHFixTgoKbText()
        {
            return Resource.IDS_HFIX_TGO_Kb;
        }
        
        internal static object GetHFixTgoKlText()
        {
            return Resource.IDS_HFIX_TGO_Kl;
        }
        
        internal static object GetHFixTgoN0Text()
        {
            return Resource.IDS_HFIX_TGO_N0;
        }
        
        internal static object GetHFixTgoE0Text()
        {
            return Resource.IDS_HFIX_TGO_E0;
        }
        
        /// <summary>
        /// These mirror the PaneGrid getters above but read separate IDS_HGRID entries; the values
        /// for this group come from the sz accessors, and NLA and NLO have a label here but no
        /// string accessor.
        /// </summary>
        internal static object GetHGridNameText()
        {
            return Resource.IDS_HGRID_NAME;
        }
        
        internal static object GetHGridGlamnText()
        {
            return Resource.IDS_HGRID_GLAMN;
        }
        
        internal static object GetBinHeadGlamnString(object head)
        {
            return ((ZHDBINHead)(head)).szGLAMN;
        }
        
        internal static object GetHGridGlamxText()
        {
            return Resource.IDS_HGRID_GLAMX;
        }
        
        internal static object GetBinHeadGlamxString(object head)
        {
            return ((ZHDBINHead)(head)).szGLAMX;
        }
        
        internal static object GetHGridGlomnText()
        {
            return Resource.IDS_HGRID_GLOMN;
        }
        
        internal static object GetBinHeadGlomnString(object head)
        {
            return ((ZHDBINHead)(head)).szGLOMN;
        }
        
        internal static object GetHGridGlomxText()
        {
            return Resource.IDS_HGRID_GLOMX;
        }
        
        internal static object GetBinHeadGlomxString(object head)
        {
            return ((ZHDBINHead)(head)).szGLOMX;
        }
        
        internal static object GetHGridNlaText()
        {
            return Resource.IDS_HGRID_NLA;
        }
        
        internal static object GetHGridNloText()
        {
            return Resource.IDS_HGRID_NLO;
        }
        
        internal static object GetHGridDlaText()
        {
            return Resource.IDS_HGRID_DLA;
        }
        
        internal static object GetBinHeadDlaString(object head)
        {
            return ((ZHDBINHead)(head)).szDLA;
        }
        
        internal static object GetHGridDloText()
        {
            return Resource.IDS_HGRID_DLO;
        }
        
        internal static object GetBinHeadDloString(object head)
        {
            return ((ZHDBINHead)(head)).szDLO;
        }
        
        /// <summary>
        /// Returns HGridFile as object, while SetHGridFile below writes it back after casting to
        /// string.
        /// </summary>
        internal static object GetHGridFile(object datum)
        {
            return ((QUADATIADatumPar)(datum)).HGridFile;
        }
        
        internal static object GetHFixFreeH0Text()
        {
            return Resource.IDS_HFIX_FREE_H0;
        }
        
        internal static object GetHFixFreeKbText()
        {
            return Resource.IDS_HFIX_FREE_Kb;
        }
        
        internal static object GetHFixFreeKlText()
        {
            return Resource.IDS_HFIX_FREE_Kl;
        }
        
        internal static object GetHFixFreeB0Text()
        {
            return Resource.IDS_HFIX_FREE_B0;
        }
        
        internal static object GetHFixFreeL0Text()
        {
            return Resource.IDS_HFIX_FREE_L0;
        }
        
        /// <summary>
        /// Like SetPaneModel, this stores the int unchecked; HeightModel and HFixModel are written
        /// by separate helpers, so the caller decides the order of the two writes.
        /// </summary>
        internal static void SetHeightModel(object datum, int model)
        {
            ((QUADATIADatumPar)(datum)).HeightModel = model;
        }
        
        internal static void SetHFixModel(object datum, int model)
        {
            ((QUADATIADatumPar)(datum)).HFixModel = model;
        }
        
        /// <summary>
        /// A non-string file throws InvalidCastException, while null passes the cast and is stored
        /// as null.
        /// </summary>
        internal static void SetXYGridFile(object datum, object file)
        {
            ((QUADATIADatumPar)(datum)).XYGridFile = ((string)(file));
        }
        
        internal static void SetHGridFile(object datum, object file)
        {
            ((QUADATIADatumPar)(datum)).HGridFile = ((string)(file));
        }
        
        /// <summary>
        /// The indexer throws ArgumentOutOfRangeException when index is negative or not less than
        /// the count that GetListViewItemCount returns.
        /// </summary>
        internal static object GetListViewItem(object items, int index)
        {
            return ((ListView.ListViewItemCollection)(items))[index];
        }
        
        /// <summary>
        /// Sub-item 0 is the item's own first-column text, so the further columns start at index 1;
        /// an index at or past the count throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object GetListViewSubItem(object subItems, int index)
        {
            return ((ListViewItem.ListViewSubItemCollection)(subItems))[index];
        }
        
        /// <summary>
        /// A text that is not a string throws InvalidCastException before anything is assigned.
        /// </summary>
        internal static void SetSubItemText(object subItem, object text)
        {
            ((ListViewItem.ListViewSubItem)(subItem)).Text = ((string)(text));
        }
        
        internal static int GetListViewItemCount(object items)
        {
            return ((ListView.ListViewItemCollection)(items)).Count;
        }
        
        /// <summary>
        /// Visible reads false whenever any parent is hidden, not only when this control's own flag
        /// is off.
        /// </summary>
        internal static bool IsControlVisible(object control)
        {
            return ((Control)(control)).Visible;
        }
        
        internal static object GetSubItemText(object subItem)
        {
            return ((ListViewItem.ListViewSubItem)(subItem)).Text;
        }
        
        /// <summary>
        /// Each editor getter casts to its own editor type, so passing the other editor throws
        /// InvalidCastException.
        /// </summary>
        internal static QUADATIASevenPar GetSevenPar(object editor)
        {
            return ((ctl7ParaEditor)(editor)).SPs;
        }
        
        internal static ParaPolyRegression GetPolyRegression(object editor)
        {
            return ((ctlParaPolyRegressionEditor)(editor)).PolyRegression;
        }
        
        /// <summary>
        /// Only the text is cast; format and flag pass through unchanged, so parsing follows
        /// whatever rules Coord.GetRadian applies.
        /// </summary>
        internal static double GetRadian(int format, object text, bool flag)
        {
            return Coord.GetRadian(format, ((string)(text)), flag);
        }
        
        /// <summary>
        /// Casting null to string succeeds, so a null text throws NullReferenceException only when
        /// Length is read.
        /// </summary>
        internal static int GetStringLength(object text)
        {
            return ((string)(text)).Length;
        }
        
        /// <summary>
        /// Valid indexes run from 0 to GetStringLength minus one, and anything else throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static char GetStringChar(object text, int index)
        {
            return ((string)(text))[index];
        }
        
        /// <summary>
        /// The result is returned as object for use with GetSelectedIndexCount and
        /// GetSelectedIndex, and its count is 0 when nothing is selected.
        /// </summary>
        internal static object GetSelectedIndices(object listView)
        {
            return ((ListView)(listView)).SelectedIndices;
        }
        
        internal static int GetSelectedIndexCount(object indices)
        {
            return ((ListView.SelectedIndexCollection)(indices)).Count;
        }
        
        /// <summary>
        /// index is a position within the selection and the result is a list-view item index; for
        /// example, with only item 5 selected, index 0 gives 5.
        /// </summary>
        internal static int GetSelectedIndex(object indices, int index)
        {
            return ((ListView.SelectedIndexCollection)(indices))[index];
        }
        
        internal static object GetListViewColumns(object listView)
        {
            return ((ListView)(listView)).Columns;
        }
        
        internal static object GetColumnHeader(object columns, int index)
        {
            return ((ListView.ColumnHeaderCollection)(columns))[index];
        }
        
        internal static int GetColumnWidth(object column)
        {
            return ((ColumnHeader)(column)).Width;
        }
        
        internal static void SetControlWidth(object control, int width)
        {
            ((Control)(control)).Width = width;
        }
        
        internal static Point GetControlLocation(object control)
        {
            return ((Control)(control)).Location;
        }
        
        /// <summary>
        /// Bounds is in the list view's client coordinates, so a location taken from it is relative
        /// to the list view and not to the form.
        /// </summary>
        internal static Rectangle GetItemBounds(object item)
        {
            return ((ListViewItem)(item)).Bounds;
        }
        
        /// <summary>
        /// Location is measured from the parent's client area, so a point taken from GetItemBounds
        /// fits a control whose parent is the list view.
        /// </summary>
        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)(control)).Location = location;
        }
        
        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while it is hidden
        /// or disabled.
        /// </summary>
        internal static bool FocusControl(object control)
        {
            return ((Control)(control)).Focus();
        }
        
        /// <summary>
        /// Any TextBoxBase is accepted, so TextBox and RichTextBox both work; a ComboBox throws
        /// InvalidCastException.
        /// </summary>
        internal static void SelectAllText(object textBox)
        {
            ((TextBoxBase)(textBox)).SelectAll();
        }
        
        internal static object GetDataFormatErrorText()
        {
            return Resource.IDS_ERR_DATFORMAT;
        }
        
        /// <summary>
        /// A null handler throws NullReferenceException on Invoke, while a null args passes the
        /// cast and reaches the handler as null.
        /// </summary>
        internal static void InvokeEventHandler(object handler, object sender, object args)
        {
            ((EventHandler)(handler)).Invoke(sender, ((EventArgs)(args)));
        }
        
        /// <summary>
        /// Only leading and trailing white space is removed, so " 1 2 " becomes "1 2".
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((string)(text)).Trim();
        }
        
        /// <summary>
        /// The result is the first position holding any char from chars, or -1 when none occurs;
        /// for example, "12a" with chars {'a','b'} gives 2.
        /// </summary>
        internal static int IndexOfAnyChar(object text, object chars)
        {
            return ((string)(text)).IndexOfAny(((char[])(chars)));
        }
        
        internal static object GetInvalidInputText()
        {
            return Resource.strInvalidInput;
        }
        
        internal static object GetFileSavedText()
        {
            return Resource.IDS_FILE_Saved;
        }
        
        /// <summary>
        /// SelectedTab is null when the tab control has no pages.
        /// </summary>
        internal static object GetSelectedTab(object tabControl)
        {
            return ((TabControl)(tabControl)).SelectedTab;
        }
        
        internal static void CloseForm(object form)
        {
            ((Form)(form)).Close();
        }
        
        internal static object GetControls(object control)
        {
            return ((Control)(control)).Controls;
        }
        
        /// <summary>
        /// Clear removes the children without disposing them, so they keep their resources until
        /// they are disposed elsewhere.
        /// </summary>
        internal static void ClearControls(object controls)
        {
            ((Control.ControlCollection)(controls)).Clear();
        }
        
        /// <summary>
        /// The handler is subscribed with +=, so passing the same handler twice makes it run twice
        /// for each SendDarum event.
        /// </summary>
        internal static void AddSendDatumHandler(object tide, object handler)
        {
            ((RTKTide)(tide)).SendDarum += ((RTKTide.SendDarumEventHandler)(handler));
        }
        
        /// <summary>
        /// A form must have TopLevel set to false before it is added to another control's Controls,
        /// because adding a top-level form throws ArgumentException; this call therefore comes
        /// before AddControl.
        /// </summary>
        internal static void SetTopLevel(object form, bool topLevel)
        {
            ((Form)(form)).TopLevel = topLevel;
        }
        
        internal static void SetDock(object control, DockStyle dock)
        {
            ((Control)(control)).Dock = dock;
        }
        
        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)(form)).FormBorderStyle = style;
        }
        
        /// <summary>
        /// Adding a control that already has a parent moves it out of that parent's collection.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)(controls)).Add(((Control)(control)));
        }
        
        internal static void ShowControl(object control)
        {
            ((Control)(control)).Show();
        }
        
        internal static bool IsCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)(checkBox)).Checked;
        }
        
        internal static bool IsRadioButtonChecked(object radioButton)
        {
            return ((RadioButton)(radioButton)).Checked;
        }
        
        /// <summary>
        /// This helper only calls SaveFromUI, and reading the result is left to GetPolyFit.
        /// </summary>
        internal static void SavePolyFitFromUI(object editor)
        {
            ((ctlParaPolyFitEditor)(editor)).SaveFromUI();
        }
        
        internal static ParaPolyFit GetPolyFit(object editor)
        {
            return ((ctlParaPolyFitEditor)(editor)).PolyFit;
        }
        
        internal static double ToDouble(object text)
        {
            return Convert.ToDouble(((string)(text)));
        }
        
        /// <summary>
        /// Disabling a control also blocks input to every child it contains.
        /// </summary>
        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)(control)).Enabled = enabled;
        }
        
        /// <summary>
        /// The projection getters differ only in the Resource entry they return; none takes an
        /// argument or reads any state.
        /// </summary>
        internal static object GetProjectGauss3Text()
        {
            return Resource.IDS_Project_Gauss3;
        }
        
        internal static object GetProjectGauss6Text()
        {
            return Resource.IDS_Project_Gauss6;
        }
        
        internal static object GetProjectGaussUserText()
        {
            return Resource.IDS_Project_GaussUser;
        }
        
        internal static object GetProjectMercatorText()
        {
            return Resource.IDS_Project_Mecator;
        }
        
        internal static object GetProjectUtmText()
        {
            return Resource.IDS_Project_UTM;
        }
        
        internal static object GetProjectStmText()
        {
            return Resource.IDS_Project_STM;
        }
        
        internal static object GetProjectLambert1Text()
        {
            return Resource.IDS_Project_Labert1CCP;
        }
        
        internal static object GetProjectLambert2Text()
        {
            return Resource.IDS_Project_Labert2CCP;
        }
        
        internal static object GetProjectStereoText()
        {
            return Resource.IDS_Project_Stero;
        }
        
        internal static object GetProjectObliqueMercatorText()
        {
            return Resource.IDS_Project_Mecator_Oblique;
        }
        
        internal static object GetProjectHotineObliqueMercatorText()
        {
            return Resource.IDS_Project_Mecator_HotineOblique;
        }
        
        internal static object GetProjectDoubleStereoText()
        {
            return Resource.IDS_Project_doubleStero;
        }
    }
}
