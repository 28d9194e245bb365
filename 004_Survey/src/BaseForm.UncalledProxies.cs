/*
 * Part of BaseForm that reacts to form and alarm events and provides small static forwarding
 * methods. The four event handlers each raise a flag, pass SurveyInfo to a heading or RPH update
 * method, usually record the tick count and then clear the flag. Each static method casts its
 * object arguments to one concrete type and makes a single call or property access. The calls
 * cover buffering records, marshalling work onto the UI thread, loading maps, chart display
 * settings, layer management, clipping and raw GDI drawing. A wrong argument type throws
 * InvalidCastException, and a null target throws NullReferenceException when its member is used.
 */
namespace Survey
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using SurveyLib;
    using WeifenLuo.WinFormsUI.Docking;
    using ControlLib;
    using Collector;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Mariner;
    using System.Threading;
    using System.Globalization;
    using HCollector.DataSturct;
    using HCollector.FunctionClass;

    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Sets updateHeadingFlag only while XVIpPesPchnUm8D7gwl runs. Unlike the location and
        /// resize handlers, it leaves lastUpdateHeading unchanged, so the stored time of the last
        /// heading update stays as it was. If the call throws, nothing resets the flag, because
        /// there is no try/finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DepthAlarmState(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            XVIpPesPchnUm8D7gwl(this.SurveyInfo);
            this.updateHeadingFlag = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void formLocationChanged(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            XVIpPesPchnUm8D7gwl(this.SurveyInfo);
            // The time is stamped after the update returns, so it marks when the update finished,
            // not when it began.
            this.lastUpdateHeading = Environment.TickCount;
            this.updateHeadingFlag = false;
        }

        /// <summary>
        /// Mirrors formLocationChanged but drives the RPH path: it uses updateRPHFlag,
        /// a42e5Ssyb9Nar1sZyB5 and lastUpdateRPH instead of the heading trio.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void formLocationChanging(object sender, EventArgs e)
        {
            this.updateRPHFlag = true;
            a42e5Ssyb9Nar1sZyB5(this.SurveyInfo);
            this.lastUpdateRPH = Environment.TickCount;
            this.updateRPHFlag = false;
        }

        /// <summary>
        /// Does the same as formLocationChanged, so a resize refreshes the heading and resets the
        /// heading timestamp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormResize(object sender, EventArgs e)
        {
            this.updateHeadingFlag = true;
            XVIpPesPchnUm8D7gwl(this.SurveyInfo);
            this.lastUpdateHeading = Environment.TickCount;
            this.updateHeadingFlag = false;
        }

        /// <summary>
        /// Only ever shows the maps button; nothing in this handler hides it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StateAdding(object sender, EventArgs e)
        {
            this.toolStripButtonMaps.Visible = true;
        }

        /// <summary>
        /// Milliseconds since system start as an int. It passes Int32.MaxValue after about 24.9
        /// days and continues from Int32.MinValue. Elapsed times computed by subtraction in an
        /// unchecked context stay correct across one wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int B3HMPnNKfKbyU43pTq()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// Compile-time overload resolution picks the HeadingInfo overload of AddBuffer here;
        /// FVLaTdjkgMpOcepCYq does the same for RPHInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void qTHh6YMNXcMvKsZCTI(object e, object h)
        {
            ((BaseSurveyInfo)e).AddBuffer((HeadingInfo)h);
        }

        /// <summary>
        /// Returns the bool result of AddRecord for a heading record; xdxhaigvdv7nCYlS2o is the
        /// RPHInfo counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RtcwwEHnrYxSesCrkY(object e, object h)
        {
            return ((SurveyLineManager)e).AddRecord((HeadingInfo)h);
        }

        /// <summary>
        /// Checked before BeginInvoke, because Control.BeginInvoke throws InvalidOperationException
        /// when the control has no window handle yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BqcAHkujiYRyibudL7(object e)
        {
            return ((Control)e).IsHandleCreated;
        }

        /// <summary>
        /// Posts the delegate to the control's UI thread and returns an IAsyncResult at once,
        /// without waiting. The delegate is invoked with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object fFxB7Qko7LkPb2xNmL(object e, object h)
        {
            return ((Control)e).BeginInvoke((Delegate)h);
        }

        /// <summary>
        /// Constant true, paired with h0vfIZsdOHEKle6WlB for false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool W8lut9b7ob8oAvS0lK()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool h0vfIZsdOHEKle6WlB()
        {
            return false;
        }

        /// <summary>
        /// Returns the PPS object boxed as object; dI8Tec52UgfVgJRahM then reads its Valid flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object pTuZnS6PUsHW4Uecsk(object e)
        {
            return ((BaseSurveyInfo)e).PPS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool dI8Tec52UgfVgJRahM(object e)
        {
            return ((PPSInfo)e).Valid;
        }

        /// <summary>
        /// For example, -250 gives 250. Int32.MinValue has no positive int counterpart, so Math.Abs
        /// throws OverflowException for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int NTn8LgtgiUHwgQ78nX(int e)
        {
            return Math.Abs(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FVLaTdjkgMpOcepCYq(object e, object h)
        {
            ((BaseSurveyInfo)e).AddBuffer((RPHInfo)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool xdxhaigvdv7nCYlS2o(object e, object h)
        {
            return ((SurveyLineManager)e).AddRecord((RPHInfo)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object oVT9yIRy4SKe6VU1mH(object e)
        {
            return ((BaseSurveyInfo)e).Heading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int k8aB2Bv2kFgmf9jUDj(object e)
        {
            return ((DogControl)e).DogNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NMu2egdCLdc8ZTB7ZB(object e)
        {
            return StringStream.GetBytes((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int al9o2Dab8EVMJmVGYI(object e)
        {
            return ((List<byte>)e).Count;
        }

        /// <summary>
        /// Removes m bytes starting at index h and shifts the rest down; for example, Count 10 with
        /// (0, 4) leaves 6 bytes starting at index 0. A negative argument throws
        /// ArgumentOutOfRangeException, and h + m beyond Count throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Q32yBLJGhRsyRZRHSa(object e, int h, int m)
        {
            ((List<byte>)e).RemoveRange(h, m);
        }

        /// <summary>
        /// List.ToArray returns a new array, so later changes to the list do not affect it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object K2rp9McBfQlkbCjc8R(object e)
        {
            return ((List<byte>)e).ToArray();
        }

        /// <summary>
        /// Passes the byte array and string to MapManager.Init and returns its success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ytZ7Je03foHJWNCTeB(object e, object h, object m)
        {
            return ((MapManager)e).Init((byte[])h, (string)m);
        }

        /// <summary>
        /// Event subscription with +=; calling this twice with the same handler subscribes it
        /// twice, so it runs once per subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void x78WXlLuQQZPwDESlL(object e, object h)
        {
            ((MapManager)e).ViewToChangedEvent += (MapManager.ViewToChanged)h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void vnqlqtmbOu5PvCC16A(object e, object h)
        {
            ((MapManager)e).MapLibChangedEvent += (MapManager.MapLibChangedHandle)h;
        }

        /// <summary>
        /// Returned as object; BRtB1L4yHGUakirXpg expects a MapInfo[] when assigning CurrentMaps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object yOaj2Bw06OTG6fUOCU(object e)
        {
            return ((MapManager)e).MapsInformation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BRtB1L4yHGUakirXpg(object e, object h)
        {
            ((EncViewer.ChartViewer)e).CurrentMaps = (MapInfo[])h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Ny43nknS8NU52UOF1H(object e, bool h)
        {
            ((ChartLayer)e).CanShow = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TjlO9CqpPg6S1aO8AR(object e, bool h)
        {
            ((ToolStripItem)e).Visible = h;
        }

        /// <summary>
        /// Unlike fFxB7Qko7LkPb2xNmL, Control.Invoke blocks the caller until the UI thread has run
        /// the delegate, and it returns the delegate's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object rxJZNP1PJVsrS9RyKc(object e, object h)
        {
            return ((Control)e).Invoke((Delegate)h);
        }

        /// <summary>
        /// Reading Control.Handle creates the window handle if it does not exist yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr vDnf3dWb0S9syXdC4I(object e)
        {
            return ((Control)e).Handle;
        }

        /// <summary>
        /// Together with l8ir85fKM5hcYZO3sX, d96PelEXBh0ei7s36M, Gbl9JVGy72dFk2PxME and
        /// a5laZP76vbXNKMKQq3, this gives the steps for naming a layer from a resource string,
        /// giving it an id and adding it to a LayerViewer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object bMEDD58uKpi6iawaGi(object e)
        {
            return ((LayerViewer)e).CoordinateLayer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object l8ir85fKM5hcYZO3sX()
        {
            return Survey.Properties.Resources.StrChartMapLayer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void d96PelEXBh0ei7s36M(object e, object h)
        {
            ((ChartLayer)e).LayerName = (string)h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Gbl9JVGy72dFk2PxME(object e, int h)
        {
            ((ChartLayer)e).IdLayer = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool a5laZP76vbXNKMKQq3(object e, object h)
        {
            return ((LayerViewer)e).AddLayer((ChartLayer)h);
        }

        /// <summary>
        /// With l9bGcbDA2I748bs3ea, CyUMLuVmoOrCxe6NR9 and O6hMnEXGh1Dw11xlel, this reads the
        /// current thread's UI culture name and tests its prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object kPy2tQYcBst036Mv1s()
        {
            return Thread.CurrentThread;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object l9bGcbDA2I748bs3ea(object e)
        {
            return ((Thread)e).CurrentUICulture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CyUMLuVmoOrCxe6NR9(object e)
        {
            return ((CultureInfo)e).Name;
        }

        /// <summary>
        /// String.StartsWith(string) uses a culture-sensitive comparison; for example, "en-US"
        /// starts with "en". A null prefix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool O6hMnEXGh1Dw11xlel(object e, object h)
        {
            return ((string)e).StartsWith((string)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void l1VELQAuIyywbgOlIp(object e, Collector.Language h)
        {
            ((EncViewer.ChartViewer)e).LanguageMode = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MapParams thZGHFTNlTeHQk10VM(object e)
        {
            return ((ParamGather)e).mapparams;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WqmYIxQ7KBTBveLpWq(object e, MapParams h)
        {
            ((ParamGather)e).mapparams = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApyuL89tTG6gkc6sGg(object e)
        {
            ((ParamGather)e).LoadParams();
        }

        /// <summary>
        /// Subscribes a handler to ApplyUpdataParams; as with the other += wrappers, repeated calls
        /// add duplicate subscriptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void bHGsQ9ek2xV0PtGsqF(object e, object h)
        {
            ((ParamGather)e).ApplyUpdataParams += (ParamGather.UpdateParamsHandler)h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void dVOqGGPy66IbUuD1KG(object e, Operation h)
        {
            ((LayerViewer)e).CurrentOperation = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RU7USUyNMa0qSMb36u(object e, double h, double m, int o)
        {
            ((LayerViewer)e).FlyTo(h, m, o);
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle into its Type. The next method compares two Types with ==,
        /// which is true only when both describe the same runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type MApZ3sh3QOUa2AV3Cq(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TmVnNgpW7Hs5KoapvB(Type e, Type h)
        {
            return (e == h);
        }

        /// <summary>
        /// Setting Owner keeps the owned form above its owner, and it is minimized and closed
        /// together with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void tdAGuJlv2B0D37tmT9(object e, object h)
        {
            ((Form)e).Owner = (Form)h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int RwCvEBSmi0H6E1cqbq(object e)
        {
            return ((Control)e).Height;
        }

        /// <summary>
        /// Converts a client-area point to screen coordinates. For example, passing (0, Height)
        /// from RwCvEBSmi0H6E1cqbq gives the screen position of the control's bottom-left corner,
        /// which Trv3yarmmKjfcUan5L can assign to a form's Location.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point FETLddUHgMYucuuGOF(object e, Point h)
        {
            return ((Control)e).PointToScreen(h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Trv3yarmmKjfcUan5L(object e, Point h)
        {
            ((Form)e).Location = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BbZJfSFNq7e9EbfQog(object e, int h)
        {
            ((Control)e).Width = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void hUvpXmBLHIiqwWB4DB(object e, object h)
        {
            ((Form)e).FormClosed += (FormClosedEventHandler)h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void pdTBRd3EHMY9duvgpw(object e)
        {
            ((Control)e).Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HhBJumCROqhRE1hFe4(object e)
        {
            ((LayerViewer)e).Refresh();
        }

        /// <summary>
        /// This method and those through yEj2REIsH16JJDVYRo4 each set one ChartViewer display
        /// property from a value supplied by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void fH5ZpHKC9kXJFCqTOJ(object e, float h)
        {
            ((EncViewer.ChartViewer)e).Deep_Contour = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void dU9g16zvDQ6VbWyxFe(object e, bool h)
        {
            ((EncViewer.ChartViewer)e).Two_shades = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void H2wDeEIOkGOU4Fmiers(object e, double h)
        {
            ((EncViewer.ChartViewer)e).SafeDepth = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void n1QRGfIIOW44cbuqpVc(object e, bool h)
        {
            ((EncViewer.ChartViewer)e).Lights_viewer = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void go0I5wI2RGCoy4sE2SQ(object e, bool h)
        {
            ((EncViewer.ChartViewer)e).Shallow_pattern = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AjVlu3IxAUeG9knYrc0(object e, SymbolShowStyle h)
        {
            ((EncViewer.ChartViewer)e).ChartShowSyle = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void j1wyc4IZjNnV28odePO(object e, Collector.ShowStandard h)
        {
            ((EncViewer.ChartViewer)e).ChartShowStandard = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void wYIqZtIbhAUCPbk7Mc1(object e, Collector.ColorMode h)
        {
            ((EncViewer.ChartViewer)e).ColorDisplayMode = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void yEj2REIsH16JJDVYRo4(object e, TextDisplay h)
        {
            ((EncViewer.ChartViewer)e).TextDisplayParam = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void gOaUTkINO3nY9NuSYnm(object e)
        {
            ((ChartLayer)e).Invalidate();
        }

        /// <summary>
        /// Returns the viewer's bool result. Removing a layer and disposing it
        /// (k03y58IHi7gFCWOd8tW) are separate calls, so the caller controls their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool C7XUAhIMebrFSQR4nH5(object e, object h)
        {
            return ((LayerViewer)e).RemoveLayer((ChartLayer)h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void k03y58IHi7gFCWOd8tW(object e)
        {
            ((ChartLayer)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void U7evy7Iuq3UeDOQklpV(object e, bool h)
        {
            ((ChartLayer)e).IsNull = h;
        }

        /// <summary>
        /// The IntPtr returned here matches the device-context parameter of the GDI wrappers below,
        /// such as SelectObject, MoveTo, LineTo, Polyline and Polygon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr EXYBpmIktU8sRgoXYFu(object e)
        {
            return ((ChartLayer)e).LayerDC;
        }

        /// <summary>
        /// Maps a chart coordinate to a screen pixel; points gathered this way in a
        /// List&lt;Point&gt; can be turned into an array, clipped and then cleared with the
        /// wrappers that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point COJ6EoI6ZvlfFwOFbtm(object e, Collector.PointXY h)
        {
            return ((CoordinateLayer)e).CoordToScreen(h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int L4rIn0I5E43cVDaKmri(object e)
        {
            return ((List<Point>)e).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ntDUp7Itx7djfMkFCCe(object e)
        {
            return ((List<Point>)e).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle rqMQNFIjBNTC84JG2on(object e)
        {
            return ((LayerViewer)e).ClientRectangle;
        }

        /// <summary>
        /// Clips a point array against a rectangle, typically the viewer's ClientRectangle from
        /// rqMQNFIjBNTC84JG2on; the result is returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Ln8qoKIgQdUdJoMn219(object e, Rectangle h)
        {
            return AreaClip.ClipPolyline((Point[])e, h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void nmFX4qIR5Ef3YIajVBn(object e)
        {
            ((List<Point>)e).Clear();
        }

        /// <summary>
        /// The List&lt;Point[]&gt; helpers convert a set of point arrays to Point[][] for
        /// AreaClip.GetAreaBoundLines, which takes the same kind of clipping rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int JWuaxVIvARK1UByXkNf(object e)
        {
            return ((List<Point[]>)e).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object flRwCsIi6yrQmCgjAVQ(object e)
        {
            return ((List<Point[]>)e).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object rl1C5OIdPw6fgGf720i(object e, Rectangle h)
        {
            return AreaClip.GetAreaBoundLines((Point[][])e, h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int JWZFdDIaioAPRfbjyHc(byte e, byte h, byte m)
        {
            return WindowsAPI.GDI.RGB(e, h, m);
        }

        /// <summary>
        /// GDI pen and brush handles are carried as int here. Under GDI rules, a created object
        /// should be swapped out of the device context by reselecting the previous object that
        /// SelectObject returned, and then freed with DeleteObject (xoy8eWImYg0mfUv0n9f).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int VhA3CfIJnu8fsVKP8sB(int e, int h, int m)
        {
            return WindowsAPI.GDI.CreatePen(e, h, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int cdCoEnIcVRg7TRqI518(IntPtr e, int h)
        {
            return WindowsAPI.GDI.SelectObject(e, h);
        }

        /// <summary>
        /// MoveTo sets the current position without drawing. LineTo then draws from that position
        /// to the given point, leaving out the end pixel, and makes the end point the new current
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int fOhP4nI0fNOhPDCa16B(IntPtr e, int h, int m)
        {
            return WindowsAPI.GDI.MoveTo(e, h, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ib4yoFILHsyX8ugMClS(IntPtr e, int h, int m)
        {
            return WindowsAPI.GDI.LineTo(e, h, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int xoy8eWImYg0mfUv0n9f(int e)
        {
            return WindowsAPI.GDI.DeleteObject(e);
        }

        /// <summary>
        /// The count m tells GDI how many points of the array to use, so it must not exceed the
        /// array's length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int EhdvZAIwXWlpLckRE5g(IntPtr e, object h, int m)
        {
            return WindowsAPI.GDI.Polyline(e, (Point[])h, m);
        }

        /// <summary>
        /// Stock objects belong to the system and, under GDI rules, are not deleted with
        /// DeleteObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int I3A58aI4gDJKoiG1eup(int e)
        {
            return WindowsAPI.GDI.GetStockObject(e);
        }

        /// <summary>
        /// The background mode decides whether gaps in hatch brushes and styled pens are filled
        /// with the background colour or left transparent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AkKRtsInyNIqmuxIkFr(IntPtr e, int h)
        {
            return WindowsAPI.GDI.SetBkMode(e, h);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ANYBiJIqcQc4fdiKX81(int e, int h)
        {
            return WindowsAPI.GDI.CreateHatchBrush(e, h);
        }

        /// <summary>
        /// GDI fills the polygon with the brush selected into the device context and outlines it
        /// with the selected pen; m gives the number of vertices taken from the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int dkdXMAI1QoKIELYIgK5(IntPtr e, object h, int m)
        {
            return WindowsAPI.GDI.Polygon(e, (Point[])h, m);
        }

        /// <summary>
        /// Returns a new layer from the viewer; iUDLXZI8KOWHeoZyXAn can then subscribe a handler to
        /// its RedrawEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object sUGqPlIWRH2SEFiZBeO(object e)
        {
            return ((LayerViewer)e).CreateCompatibleLayer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void iUDLXZI8KOWHeoZyXAn(object e, object h)
        {
            ((ChartLayer)e).RedrawEvent += (EventHandler)h;
        }

        /// <summary>
        /// Passes a screen point to ChartViewer.SearchFeature and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object KSbX2SIf91UYBHRwehD(object e, Point h)
        {
            return ((EncViewer.ChartViewer)e).SearchFeature(h);
        }
    }
}
