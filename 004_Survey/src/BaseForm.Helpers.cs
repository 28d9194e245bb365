using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    /// <summary>
    /// Pen and position helpers of the chart drawing, the refresh handlers the device threads
    /// invoke on the UI thread, and the coordinate texts of the status bar.
    /// </summary>
    public partial class BaseForm : DockContent
    {
        /// <summary>The handlers of ViewerCursorChanged.</summary>
        private EventHandler l;

        /// <summary>A pen of the given GDI style, width and COLORREF.</summary>
        private static int CreateSolidPen(int style, int width, int color)
        {
            return WindowsAPI.GDI.CreatePen(style, width, color);
        }

        /// <summary>A solid pen (PS_SOLID) of the given width and COLORREF.</summary>
        private static int CreateSolidPen(int width, int color)
        {
            return WindowsAPI.GDI.CreatePen(0, width, color);
        }

        /// <summary>Moves the current position of the DC; the previous position is dropped.</summary>
        private static int MoveToEx(IntPtr hdc, int x, int y)
        {
            return WindowsAPI.GDI.MoveTo(hdc, x, y);
        }

        /// <summary>Checks a menu item and runs its click handler, so its setting is applied.</summary>
        private void InitToolStripItemChecked(ToolStripMenuItem item)
        {
            item.Checked = !item.CheckOnClick;
            item.PerformClick();
            item.Checked = true;
        }

        // The refresh handlers below run on the UI thread: each raises the matching change of the
        // survey information, with its flag up, so no second refresh is queued meanwhile.

        private void GpsHeadingUpdated(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            this.SurveyInfo.OnHeadingChanged();
            this.updateHeadingFlag = false;
        }

        private void CompassHeadingUpdated(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            this.SurveyInfo.OnHeadingChanged();
            this.lastUpdateHeading = Environment.TickCount;
            this.updateHeadingFlag = false;
        }

        private void CompassAttitudeUpdated(object sender, EventArgs e)
        {
            this.updateRPHFlag = true;
            this.SurveyInfo.OnRPHChanged();
            this.lastUpdateRPH = Environment.TickCount;
            this.updateRPHFlag = false;
        }

        private void CustomHeadingUpdated(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            this.SurveyInfo.OnHeadingChanged();
            this.lastUpdateHeading = Environment.TickCount;
            this.updateHeadingFlag = false;
        }

        /// <summary>Once charts are loaded, the map list button shows.</summary>
        private void MapsLoaded(object sender, EventArgs e)
        {
            this.toolStripButtonMaps.Visible = true;
        }

        /// <summary>A latitude as text in the display unit.</summary>
        protected string Lat2Str(double value, CoordUnits unit, bool isLatitude)
        {
            return Units.ToFormatCoord(value, unit, isLatitude);
        }

        /// <summary>A longitude as text in the display unit.</summary>
        protected string Lon2Str(double value, CoordUnits unit, bool isLatitude)
        {
            return Units.ToFormatCoord(value, unit, isLatitude);
        }
    }
}
