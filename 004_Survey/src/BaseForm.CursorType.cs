/*
 * Declares a protected cursor-mode enumeration inside the partial dockable BaseForm, usable by the
 * form and its subclasses.
 */
using System.Windows.Forms;
using Collector;
using SurveyLib;
using HCollector;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using ControlLib;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region CursorType
        /// <summary>
        /// Members are numbered implicitly from 0 in declared order (Select is 0, SetCursor is 13),
        /// so inserting or reordering members changes these values.
        /// </summary>
        protected enum CursorType
        {
            Select,
            Pan,
            ZoomIn,
            ZoomOut,
            Search,
            Ruler,
            Mark,
            Draw,
            Add,
            Edit,
            Delete,
            Move,
            DeleteCursor,
            SetCursor
        };
        #endregion
    }
}
