/*
 * Holds public, mutable settings for one data set: X/Y and data bounds, vector color and scale, a
 * cell count, StartLy/EndLy values and a fix-track flag.
 */
namespace FSurvey.Controls.MDIChild
{
    using System.Drawing;

    public class PropertyData
    {
        /// <summary>
        /// Every bound defaults to zero until a caller assigns it.
        /// </summary>
        public float MinX = 0f;
        public float MinY = 0f;
        public float MaxY = 0f;
        public float MaxX = 0f;
        public float MinData = 0f;
        public float MaxData = 0f;
        public Color VectorColor = Color.Blue;
        public float VectorScale = 1f;
        public int CellNum = 1;
        public int StartLy = 1;
        public int EndLy = 1;
        public bool IsFixTrack = false;
    }
}
