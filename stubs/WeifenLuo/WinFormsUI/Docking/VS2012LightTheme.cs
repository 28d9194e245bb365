// Stand-in for VS2012LightTheme of DockPanelSuite's separate theme package (ThemeVS2012, not served here).
// DockPanelSuite 3.1.1 itself shows no DockContent without a theme whose factories are all set; this
// theme sets them through the package's public extension points (ThemeBase, DockPanelExtender) and draws
// plainly in light colours: pane captions, tab strips (documents on top, tool windows below) and
// auto-hide tabs as flat rectangles with text, splitters and drag indicators as plain controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public partial class VS2012LightTheme : ThemeBase
    {
        internal static readonly Color Back = Color.FromArgb(239, 239, 242);
        internal static readonly Color Active = Color.FromArgb(0, 122, 204);
        internal static readonly Color Inactive = Color.FromArgb(204, 206, 219);

        public VS2012LightTheme()
        {
            var factory = new Factory();
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        private class Factory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockWindow CreateDockWindow(DockPanel panel, DockState state) { return new Window(panel, state); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            /// <summary>
            /// The theme argument is ignored here and the cross is painted in fixed colours; the
            /// theme package draws its indicators from the theme's images.
            /// </summary>
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
        }

        private class Window : DockWindow
        {
            public Window(DockPanel panel, DockState state) : base(panel, state) { }
        }

        // The splitter on the inner edge of a dock window or an auto-hide window: dragging it resizes the window.
        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost m_host;

            public WindowSplitter(ISplitterHost host) { m_host = host; }

            protected override int SplitterSize
            {
                get { return m_host.IsDockWindow ? m_host.DockPanel.Theme.Measures.SplitterSize : m_host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
            }

            protected override void StartDrag()
            {
                m_host.DockPanel.BeginDrag(m_host, m_host.DragControl.RectangleToScreen(Bounds));
            }
        }

        // The window an auto-hidden pane slides out in: the pane fills it, the splitter keeps to the side
        // facing the middle of the dock panel.
        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel) { }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                if (DockState == DockState.DockLeftAutoHide) m_splitter.Dock = DockStyle.Right;
                else if (DockState == DockState.DockRightAutoHide) m_splitter.Dock = DockStyle.Left;
                else if (DockState == DockState.DockTopAutoHide) m_splitter.Dock = DockStyle.Bottom;
                else if (DockState == DockState.DockBottomAutoHide) m_splitter.Dock = DockStyle.Top;
                if (ActivePane != null)
                    ActivePane.Bounds = DisplayingRectangle;
                base.OnLayout(levent);
            }
        }

        // The caption above a tool window pane: its text on the active or inactive colour.
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                bool active = DockPane.IsActivated;
                using (var brush = new SolidBrush(active ? Active : Back))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 8, Height),
                    active ? Color.White : Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        // The tabs of a pane, laid out left to right from their text widths: documents above the
        // content, tool windows below it.
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 8; }

            private Rectangle[] Layout()
            {
                var rects = new Rectangle[Tabs.Count];
                int x = 2;
                using (var g = CreateGraphics())
                    for (int i = 0; i < Tabs.Count; i++)
                    {
                        // Widths come from the tab text alone plus 12 pixels of padding; no icon
                        // or close button takes space, unlike the theme package's tabs.
                        int w = TextRenderer.MeasureText(g, Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 12;
                        rects[i] = new Rectangle(x, 0, w, Height);
                        Tabs[i].Rectangle = rects[i];
                        x += w + 1;
                    }
                return rects;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.Clear(Back);
                Rectangle[] rects = Layout();
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    bool selected = content == DockPane.ActiveContent;
                    Color fill = selected ? (DockPane.IsActivated || Appearance == DockPane.AppearanceStyle.Document ? Active : Color.White) : Inactive;
                    using (var brush = new SolidBrush(fill))
                        e.Graphics.FillRectangle(brush, rects[i]);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, rects[i],
                        fill == Active ? Color.White : Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            /// <summary>
            /// Does nothing in this stub, so a tab beyond the right edge of the strip stays out of
            /// view; the theme package's strip brings the given tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                Rectangle[] rects = Layout();
                for (int i = 0; i < rects.Length; i++)
                    if (rects[i].Contains(point))
                        return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                Rectangle[] rects = Layout();
                for (int i = 0; i < Tabs.Count; i++)
                    if (Tabs[i] == tab)
                        return rects[i];
                return Rectangle.Empty;
            }

            // The outline shown while a tab is dragged: the tab itself, in screen co-ordinates.
            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                if (index >= 0 && index < Tabs.Count)
                    path.AddRectangle(RectangleToScreen(Layout()[index]));
                return path;
            }
        }

        // The tabs of auto-hidden windows along each edge of the dock panel.
        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }

            // The strip spans the whole dock panel and relies on its Region to let the dock windows
            // show through; Mono clips only its painting to the Region, so the strip is kept behind
            // every other window of the panel, where only its edges stay uncovered.
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged(e);
                if (Parent != null)
                    Parent.Layout += (s, a) => KeepBehind();
                KeepBehind();
            }

            private void KeepBehind()
            {
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                    SendToBack();
            }

            protected override int MeasureHeight() { return Font.Height + 8; }

            private void Walk(Func<Tab, Rectangle, DockState, bool> visit)
            {
                foreach (DockState state in new[] { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide })
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int offset = 0;
                    PaneCollection panes = GetPanes(state);
                    for (int p = 0; p < panes.Count; p++)
                        for (int t = 0; t < panes[p].AutoHideTabs.Count; t++)
                        {
                            Tab tab = panes[p].AutoHideTabs[t];
                            int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 16;
                            Rectangle r = vertical ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                                                   : new Rectangle(strip.X + offset, strip.Y, length, strip.Height);
                            offset += length + 2;
                            if (visit(tab, r, state))
                                return;
                        }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.Clear(Back);
                Walk((tab, r, state) =>
                {
                    using (var brush = new SolidBrush(Inactive))
                        e.Graphics.FillRectangle(brush, r);
                    // Tabs on the left and right edges read top to bottom.
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    GraphicsState saved = e.Graphics.Save();
                    e.Graphics.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                    if (vertical)
                        e.Graphics.RotateTransform(90);
                    using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        e.Graphics.DrawString(tab.Content.DockHandler.TabText, Font, Brushes.Black, PointF.Empty, format);
                    e.Graphics.Restore(saved);
                    return false;
                });
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override IDockContent HitTest(Point point)
            {
                IDockContent hit = null;
                Walk((tab, r, state) => { if (r.Contains(point)) hit = tab.Content; return hit != null; });
                return hit;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                Rectangle bounds = Rectangle.Empty;
                Walk((t, r, state) => { if (t == tab) bounds = r; return t == tab; });
                return bounds;
            }
        }

        // The drop outline while dragging: a translucent form over the place the window would go.
        private class Outline : DockOutlineBase
        {
            private readonly Form m_form = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                BackColor = Active, Opacity = 0.4, TopMost = true
            };

            protected override void OnShow()
            {
                Rectangle r;
                if (DockTo == null)
                    r = Rectangle.Empty;
                else if (FloatWindowBounds != Rectangle.Empty && !(DockTo is DockPane) && !(DockTo is DockPanel))
                    r = FloatWindowBounds;
                else
                    r = DockTo.RectangleToScreen(DockTo.ClientRectangle);
                if (DockTo is DockPanel && Dock != DockStyle.Fill)
                {
                    // A dock to an edge of the panel covers a third of it on that side.
                    if (Dock == DockStyle.Left) r.Width /= 3;
                    else if (Dock == DockStyle.Right) { r.X += r.Width * 2 / 3; r.Width /= 3; }
                    else if (Dock == DockStyle.Top) r.Height /= 3;
                    else if (Dock == DockStyle.Bottom) { r.Y += r.Height * 2 / 3; r.Height /= 3; }
                }
                else if (DockTo is DockPane && Dock != DockStyle.Fill)
                {
                    if (Dock == DockStyle.Left) r.Width /= 2;
                    else if (Dock == DockStyle.Right) { r.X += r.Width / 2; r.Width /= 2; }
                    else if (Dock == DockStyle.Top) r.Height /= 2;
                    else if (Dock == DockStyle.Bottom) { r.Y += r.Height / 2; r.Height /= 2; }
                }
                if (r.IsEmpty)
                {
                    m_form.Hide();
                    return;
                }
                m_form.Bounds = r;
                if (!m_form.Visible)
                    m_form.Show();
            }

            protected override void OnClose() { m_form.Close(); }
        }

        // The centre indicator of a pane while dragging: a cross of five squares (left, top, right,
        // bottom, fill); the square under the mouse tells where the window goes.
        private class PaneIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IHitTest
        {
            private const int Cell = 24;
            private DockStyle m_status = DockStyle.None;

            public PaneIndicator()
            {
                Size = new Size(Cell * 3, Cell * 3);
                BackColor = Back;
                var path = new GraphicsPath();
                foreach (Rectangle r in Cells())
                    path.AddRectangle(r);
                Region = new Region(path);
                DisplayingGraphicsPath = path;
            }

            private static Rectangle[] Cells()
            {
                return new[] { new Rectangle(0, Cell, Cell, Cell), new Rectangle(Cell, 0, Cell, Cell), new Rectangle(Cell * 2, Cell, Cell, Cell),
                               new Rectangle(Cell, Cell * 2, Cell, Cell), new Rectangle(Cell, Cell, Cell, Cell) };
            }

            private static readonly DockStyle[] Styles = { DockStyle.Left, DockStyle.Top, DockStyle.Right, DockStyle.Bottom, DockStyle.Fill };

            public GraphicsPath DisplayingGraphicsPath { get; }

            public DockStyle Status
            {
                get { return m_status; }
                set { m_status = value; Invalidate(); }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible)
                    return DockStyle.None;
                Point p = PointToClient(pt);
                Rectangle[] cells = Cells();
                for (int i = 0; i < cells.Length; i++)
                    if (cells[i].Contains(p))
                        return Styles[i];
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Rectangle[] cells = Cells();
                for (int i = 0; i < cells.Length; i++)
                {
                    using (var brush = new SolidBrush(Styles[i] == m_status ? Active : Inactive))
                        e.Graphics.FillRectangle(brush, Rectangle.Inflate(cells[i], -2, -2));
                }
            }
        }

        // An indicator at one edge (or the centre) of the dock panel while dragging.
        private class PanelIndicator : Control, DockPanel.IPanelIndicator, DockPanel.IHitTest
        {
            private readonly DockStyle m_style;
            private DockStyle m_status = DockStyle.None;

            public PanelIndicator(DockStyle style)
            {
                m_style = style;
                Size = new Size(24, 24);
                BackColor = Inactive;
            }

            public DockStyle Status
            {
                get { return m_status; }
                set { m_status = value; BackColor = value == m_style ? Active : Inactive; }
            }

            public DockStyle HitTest(Point pt)
            {
                return Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_style : DockStyle.None;
            }
        }
    }
}
