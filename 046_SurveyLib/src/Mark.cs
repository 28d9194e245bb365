/*
 * Base for marks drawn onto a device context through a CoordinateLayer: subclasses draw, hit-test
 * a screen point or rectangle, report a map extent and clone, while the base holds the selected,
 * shown and display flags.
 */
using System;
using System.Drawing;
using WindowsAPI;
using Collector;

namespace SurveyLib
{
    public abstract class Mark
    {
        protected bool _isSelected;
        /// <summary>
        /// Only subclasses write this; it has no public setter.
        /// </summary>
        protected bool _isShown;
        protected bool _isDisplay;

        public abstract void Draw(IntPtr hdc, CoordinateLayer coord);
        public abstract bool Select(Point pt, CoordinateLayer coord);
        public abstract bool Select(Rectangle rect, CoordinateLayer coord);
        public abstract AreaRect GetAreaRect(CoordinateLayer coord);
        public abstract Mark Clone();

        public bool IsSeleted
        {
            get { return _isSelected; }
            set { this._isSelected = value; }
        }

        public bool IsShown
        {
            get { return _isShown; }
        }

        public bool IsDisplay
        {
            get { return _isDisplay; }
            set { this._isDisplay = value; }
        }

        protected Mark()
        {
            // New marks start displayed, unselected and not shown.
            _isDisplay = true;
        }
    }
}
