using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Collector;
using Survey;
using Xunit;

namespace Tests
{
    // The chart form's measuring rules, run on a form object that is never built or shown
    // (its rules read no control, only the fields set here).
    public class SurveyTests
    {
        static BaseForm Form()
        {
            BaseForm form = (BaseForm)FormatterServices.GetUninitializedObject(typeof(BaseForm));
            // Never built, so it must not be finalized either.
            GC.SuppressFinalize(form);
            return form;
        }

        static object Call(BaseForm form, string name, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo m = typeof(BaseForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null);
            return m.Invoke(form, args);
        }

        [Fact]
        public void DistanceIsTheGaussPlaneLengthBetweenTwoFixes()
        {
            BaseForm form = Form();
            // 0.01 degree of latitude at 30 N is about 1108.6 m of meridian.
            double d = (double)Call(form, "Distance", 30.0, 120.0, 30.01, 120.0);
            Assert.InRange(d, 1105.0, 1112.0);
            Assert.Equal(d, (double)Call(form, "Distance", 30.01, 120.0, 30.0, 120.0), 6);
            Assert.Equal(0.0, (double)Call(form, "Distance", 30.0, 120.0, 30.0, 120.0), 6);
        }

        [Fact]
        public void DistanceToALineSegmentIsToItsNearestPoint()
        {
            BaseForm form = Form();
            PointXY a = new PointXY(30.0, 120.0), b = new PointXY(30.0, 120.02);
            // Beside the middle: the perpendicular, about 0.01 degree of latitude.
            double beside = (double)Call(form, "PointToSegment", new PointXY(30.01, 120.01), a, b);
            Assert.InRange(beside, 1100.0, 1115.0);
            // Past the east end: the distance to that end, longer than the perpendicular.
            double past = (double)Call(form, "PointToSegment", new PointXY(30.01, 120.04), a, b);
            double toEnd = (double)Call(form, "Distance", 30.01, 120.04, 30.0, 120.02);
            Assert.Equal(toEnd, past, 0);
            Assert.True(past > beside);
        }

        // A plan-line layer takes its id from the viewer's first layer (5 above it), so the plan-line
        // window (039, as IFlow's and Survey's menus open it) lays its chart layer in first.
        [Fact]
        public void PlanLineWindowLaysItsPlanLayerOverTheChartLayer()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (PlanLine.PlanLineMainForm form = new PlanLine.PlanLineMainForm())
            {
                ChartLayer[] layers = ((ControlLib.LayerViewer)typeof(BaseForm).GetField("chartLayersViewer", f).GetValue(form)).MyChartLayerList;
                ChartLayer plan = (ChartLayer)typeof(BaseForm).GetField("planLineLayer", f).GetValue(form);
                Assert.IsType<EncViewer.ChartViewer>(layers[0]);
                Assert.Contains(plan, layers);
                Assert.Equal(layers[0].LayerID + 5, plan.LayerID);
            }
        }

        // A circle mark chosen for editing on Survey's main window (its mark layer set up as Load does) gets the circle
        // tool panel (SetToolForm; under Mono the edit layer's drawing of the mark before it ends in Graphics.FromHdc,
        // the chart-layer stand-in having no device context); the panel's Delete link takes the mark off the mark layer.
        [Fact]
        public void CircleMarkPanel_DeleteTakesTheMarkOffTheMarkLayer()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (SingleSurvey.SurveyMainForm form = new SingleSurvey.SurveyMainForm(true))
            {
                Call(form, "ChartMapInit");
                Call(form, "MarkToolInit");
                SurveyLib.MarkLayer layer = (SurveyLib.MarkLayer)typeof(BaseForm).GetField("markLayer", f).GetValue(form);
                SurveyLib.MarkArea circle = new SurveyLib.MarkArea { ShapeType = SurveyLib.MarkAreaShape.Circle };
                circle.AddNewPoint(new PointXY(30.0, 120.0));
                circle.AddNewPoint(new PointXY(250.0, 0.0));
                layer.MarkLayerData.AddNewMark(circle);
                typeof(BaseForm).GetField("editMark", f).SetValue(form, circle);
                Call(form, "SetToolForm");
                Form panel = (Form)typeof(BaseForm).GetField("markToolForm", f).GetValue(form);
                LinkLabel delete = (LinkLabel)panel.Controls["linkLabelDelete"];
                typeof(LinkLabel).GetMethod("OnLinkClicked", f).Invoke(delete, new object[] { new LinkLabelLinkClickedEventArgs(delete.Links[0]) });
                Assert.DoesNotContain(circle, layer.MarkLayerData.Marks);
            }
            // The shown panel's window events are handled here: left pending, the next modal dialog's loop under Mono
            // ended at once (the record test's name dialog).
            Application.DoEvents();
        }

        // A mark picked for editing on Survey's main window is still on the mark layer when the edit ends.
        [Fact]
        public void MarkEdit_Ended_KeepsTheMarkOnTheMarkLayer()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (SingleSurvey.SurveyMainForm form = new SingleSurvey.SurveyMainForm(true))
            {
                Call(form, "ChartMapInit");
                Call(form, "MarkToolInit");
                Call(form, "MarkEditLayer_Init");
                SurveyLib.MarkLayer layer = (SurveyLib.MarkLayer)typeof(BaseForm).GetField("markLayer", f).GetValue(form);
                SurveyLib.MarkPoint point = new SurveyLib.MarkPoint();
                point.Position = new PointXY(30.0, 120.0);
                layer.MarkLayerData.AddNewMark(point);
                typeof(BaseForm).GetField("editMark", f).SetValue(form, point);
                Call(form, "MarkEditLayer_Dispose");
                Assert.Contains(point, layer.MarkLayerData.Marks);
            }
        }

        // On Survey's main window, with the big icon size checked, turning the toolbar text off leaves
        // image-only buttons at the big size on a strip of that height; a size chosen there is restored
        // by the next window's tool strip.
        [Fact]
        public void BigIcons_TextTurnedOff_ButtonsShowBigImagesOnly()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            HCollector.DataSturct.ToolStripDisplayParam survey = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey;
            string oldSize = survey.IconSize;
            bool oldText = survey.ShowText;
            try
            {
                using (SingleSurvey.SurveyMainForm form = new SingleSurvey.SurveyMainForm(true))
                {
                    ToolStripMenuItem text = (ToolStripMenuItem)typeof(BaseForm).GetField("cmstsmiDisplayText", f).GetValue(form);
                    ToolStripMenuItem big = (ToolStripMenuItem)typeof(BaseForm).GetField("cmstsmiBigIcon", f).GetValue(form);
                    text.Checked = false;
                    text.PerformClick();
                    big.Checked = false;
                    big.PerformClick();
                    text.PerformClick();
                    ToolStrip strip = (ToolStrip)typeof(BaseForm).GetField("toolStrip1", f).GetValue(form);
                    ToolStripItem button = strip.Items["toolStripButtonSearch"];
                    Assert.Equal(ToolStripItemDisplayStyle.Image, button.DisplayStyle);
                    Assert.Equal(new System.Drawing.Size(32, 32), button.Size);
                    Assert.Equal(new System.Drawing.Size(32, 32), strip.ImageScalingSize);
                    Assert.Equal(34, strip.Height);
                    // The mid size chosen next is the one a new window's tool strip starts with.
                    ToolStripMenuItem mid = (ToolStripMenuItem)typeof(BaseForm).GetField("cmstsmiMidIcon", f).GetValue(form);
                    mid.Checked = false;
                    mid.PerformClick();
                }
                using (SingleSurvey.SurveyMainForm form = new SingleSurvey.SurveyMainForm(true))
                {
                    Call(form, "InitToolStrip");
                    Assert.True(((ToolStripMenuItem)typeof(BaseForm).GetField("cmstsmiMidIcon", f).GetValue(form)).Checked);
                }
            }
            finally
            {
                survey.IconSize = oldSize;
                survey.ShowText = oldText;
            }
        }

        // A chart chosen in the map list is shown at the scale the map manager asks for.
        [Fact]
        public void ViewToChange_ShowsTheRequestedScale()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (SingleSurvey.SurveyMainForm form = new SingleSurvey.SurveyMainForm(true))
            {
                Call(form, "mapManager_ViewToChangedEvent", new PointXY(30.0, 120.0), 5000);
                ControlLib.LayerViewer viewer = (ControlLib.LayerViewer)typeof(BaseForm).GetField("chartLayersViewer", f).GetValue(form);
                Assert.Equal(5000, viewer.CoordinateLayer.CurrentScale);
            }
        }

        // A point deleted from the plan line's grid while it shows plane X/Y is gone from the line saved.
        [Fact]
        public void PlanLineGrid_PointDeletedInXYView_IsNotSaved()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            SurveyLib.CommonBaseLine line = new SurveyLib.CommonBaseLine();
            for (int i = 0; i < 3; i++)
                line.AddBasePoint(new PointXY(30.0 + 0.01 * i, 120.0));
            using (Survey.Controls.CommonLineSetForm form = new Survey.Controls.CommonLineSetForm(line))
            {
                form.Show();
                ((RadioButton)typeof(Survey.Controls.CommonLineSetForm).GetField("rbtBL", f).GetValue(form)).Checked = false;
                DataGridView grid = (DataGridView)typeof(Survey.Controls.CommonLineSetForm).GetField("dgvCoord", f).GetValue(form);
                grid.CurrentCell = grid.Rows[1].Cells[0];
                typeof(Survey.Controls.CommonLineSetForm).GetMethod("tsmiDelete_Click", f).Invoke(form, new object[] { form, EventArgs.Empty });
                form.Save();
                Assert.Equal(new[] { 30.0, 30.02 }, Array.ConvertAll(line.BaseLines, p => p.dNorth));
            }
            Application.DoEvents();
        }

        // A point typed in the add-point bar that cannot be read adds no point to the line.
        [Fact]
        public void AddPointBar_UnreadableText_AddsNoPoint()
        {
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (Survey.Controls.DrawPLContainer bar = new Survey.Controls.DrawPLContainer())
            {
                int added = 0;
                bar.LinePointAdd += p => added++;
                ((ToolStripComboBox)typeof(Survey.Controls.DrawPLContainer).GetField("toolStripComboBox1", f).GetValue(bar)).SelectedIndex = 1;
                ((ToolStripTextBox)typeof(Survey.Controls.DrawPLContainer).GetField("tstbX", f).GetValue(bar)).Text = "3300000x";
                ((ToolStripTextBox)typeof(Survey.Controls.DrawPLContainer).GetField("tstbY", f).GetValue(bar)).Text = "500000";
                typeof(Survey.Controls.DrawPLContainer).GetMethod("toolStripButton1_Click", f).Invoke(bar, new object[] { bar, EventArgs.Empty });
                Assert.Equal(0, added);
            }
        }
    }
}
