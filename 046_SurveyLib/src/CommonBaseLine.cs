/*
 * Defines a line whose derived line is just its own base points: ReCompute copies BaseLines into a
 * single Line, AddBaseLine appends a line's points and then recomputes, and IsSelected hit-tests
 * the base points as a screen polyline. Drawing goes through CommonBaseLineRender unless a render
 * is assigned, no parameters are stored, and the edit form is created by reflection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace SurveyLib
{
    public class CommonBaseLine : BaseLine
    {
        public override LineRender UserRender
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // With no render assigned, every read builds a new CommonBaseLineRender that is
                // not stored, so two reads give different objects.
                if (base.UserRender == null)
                    return new CommonBaseLineRender(this);
                return base.UserRender;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.UserRender = value;
            }
        }
        public override bool IsSelected(Point pos, Collector.CoordinateLayer cord)
        {
            // The hit box is 10 by 10 pixels around pos; for pos (100, 40) it spans x 95 to 105
            // and y 35 to 45.
            Rectangle rect = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
            if (cord == null)
                return false;
            Collector.PointXY[] pt = BaseLines;
            Point[] ptm = new Point[pt.Length];
            for (int i = 0; i < pt.Length; i++)
            {
                ptm[i] = ToScreenPoint(cord /* 坐标系转换坐标到GDI */, pt[i]);
            }
            // The line is selected when clipping its screen polyline to the hit box leaves any
            // piece, so a segment crossing the box counts even when no vertex lies inside.
            if (((Array)ClipToRect(ptm/* 点的数组 */, rect)).Length == 0)
                return false;
            else
                return true;
        }
        public override void ReCompute()
        {
            // Previous lines are replaced by one line numbered 1 that holds the base points in
            // their order.
            Line ln = new Line();
            AddPointsToLine(ln/*AddRange*/, BaseLines);
            ln.LineNumber = 1L;
            ClearLines();
            AddLine(ln);

        }

        protected override void ReadParameter(System.IO.BinaryReader br)
        { 

        }
        public override byte[] ParameterToStream()
        {
            // No bytes are written, matching ReadParameter, which reads none.
            return new byte[0];
        }
        public override Form CreateLineForm()
        {
            // The assembly is loaded from the startup directory plus the string from
            // GetProtectedString(78). The type named by GetProtectedString(104) is matched
            // case-sensitively and receives this line as its constructor argument. A null from
            // CreateInstance is returned as is.
            var asm = Assembly.LoadFile(Application.StartupPath + (string)GetProtectedString(78));
            if (asm != null)
            {
                return (Form)asm.CreateInstance((string)GetProtectedString(104), false, BindingFlags.Default, null, new object[] { this }, null, null);
            }
            return null;
        }

        public CommonBaseLine()
        {
            InitializeLineRuntime();
        }

        /// <summary>
        /// 线路的外包范围，由导入时的测线给出
        /// </summary>
        public Collector.AreaRect Bound;

        public void SetBound(Collector.AreaRect bound)
        {
            Bound = bound;
        }

        /// <summary>
        /// 以测线的各点作为基线点，并由基线点重新生成测线
        /// </summary>
        public void AddBaseLine(Line line)
        {
            AddBasePoints(line.LinePoints);
            ReCompute();
        }


        #region ({++++_____________})

#pragma warning disable CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
/// <summary>
/// These helpers take object parameters and cast inside, so a wrong argument type fails with
/// InvalidCastException at run time.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static System.Drawing.Point ToScreenPoint(object a,Collector.PointXY b) {return ((Collector.CoordinateLayer)a/* Type Check*/).CoordToScreen(b);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ClipToRect(object a,System.Drawing.Rectangle b) {return Collector.AreaClip.ClipPolyline((System.Drawing.Point[])a/* Type Check*/,b);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddPointsToLine(object a,object b) {((Line)a/* Type Check*/).AddRange((Collector.PointXY[])b/* Type Check*/);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetProtectedString(int a) {return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(a);}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeLineRuntime() {cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.SOBcEbQz0AlJ9();}
    #pragma warning restore CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
    #endregion
    }
}
