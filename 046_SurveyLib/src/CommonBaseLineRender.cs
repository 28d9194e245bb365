/*
 * Draws a CommonBaseLine by drawing each of its derived lines, and flags the line as on screen
 * when any of them is visible; base-line drawing is turned off.
 */
using System;

namespace SurveyLib
{
    public class CommonBaseLineRender : LineRender
    {
        CommonBaseLine commonLine;

        public CommonBaseLineRender(CommonBaseLine line)
        {
            this.line = line;
            commonLine = line;
        }
        public override bool DrawLineObject(IntPtr hdc, Collector.CoordinateLayer coord, int lineWidth = 1, int lineColor = 1)
        {
            // Lines are read through the typed CommonBaseLine reference kept alongside the
            // inherited line field.
            Line[] lineArray = (Line[])GetLines(commonLine/*Lines*/);
            for (int i = 0; i < lineArray.Length; i++)
            {
                Line ln = lineArray[i];
                ln.DrawLine(hdc, coord, commonLine.Selected, lineWidth, lineColor);
                // This method only ever sets IsOnScreen to true, so a true left from an earlier
                // draw stays until something else clears it.
                if (IsLineOnScreen(ln/* Is On Screen? */))
                    commonLine.IsOnScreen = true;
            }
            return true;
        }
        /// <summary>
        /// Overrides the base polyline drawing with a no-op, so only the derived lines appear.
        /// </summary>
        public override bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            return true;
        }
        

        #region ({>>><>><<<<<<<_})

#pragma warning disable CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetLines(object a) {return ((BaseLine)a/* Type Check*/).Lines;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsLineOnScreen(object a) {return ((Line)a/* Type Check*/).IsOnScreen;}

	
#pragma warning restore CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
    #endregion
    }
}
