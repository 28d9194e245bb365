/*
 * Declares delegate signatures nested in MarkForm for reporting a changed mark type, line, area or
 * point, a point-catch toggle, and a mark operation.
 */
using System.Windows.Forms;

using SurveyLib;

namespace Survey.Controls
{
    public partial class MarkForm : Form
    {
        #region 委托
        public delegate void MarkTypeChangedHandler(MarkType tp);
        public delegate void MarkLineStatusChangedHandler(MarkLine ln);
        public delegate void MarkAreaStatusChangedHandler(MarkArea ar);
        public delegate void MarkPointStatusChangedHandler(MarkPoint pt);
        public delegate void MarkLinePointCatchStatusChangedHandler(bool isUsingPointCatch);
        /// <summary>
        /// Pairs the operation with a Collector.PointXY position.
        /// </summary>
        public delegate void MarkOperationHandler(MarkOperation operation, Collector.PointXY pos);
        #endregion
    }
}
