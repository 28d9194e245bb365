/*
 * Runs xUnit tests on the plan-line code: the parallel, cross and sector layouts, the base-line
 * factory, and two forms. Each layout test sets counts and spacings, adds base points, then calls
 * ComulateLine with a list passed by ref and checks the point arrays it returns. The form tests
 * read private fields and call private handlers by reflection, because these members are not
 * public.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Collector;
using PlanLine.FunctionClass;
using Xunit;

namespace Tests
{
    public class PlanLineTests
    {
        // A base line 100 m due north, in plane north/east.
        static PointXY[] NorthLine()
        {
            return new[] { new PointXY(0, 0), new PointXY(100, 0) };
        }

        [Fact]
        public void ParallelLines_LieAtMultiplesOfEachSidesSpacing_OnOppositeSides()
        {
            ParalleLine layout = new ParalleLine();
            layout.ParalleLeftCount = 2;
            layout.ParalleLeftInterval = 10;
            layout.ParalleRightCount = 1;
            layout.ParalleRightInterval = 5;
            // The base line runs along dNorth, so each parallel line's offset shows only in dEast.
            // Left count 2 at interval 10 gives offsets of 10 and 20. Right count 1 at interval 5
            // gives an offset of 5.
            layout.AddRange(NorthLine());
            List<PointXY[]> lines = new List<PointXY[]>();

            Assert.True(layout.ComulateLine(ref lines));

            // order: left 1, right 1, left 2
            Assert.Equal(3, lines.Count);
            Assert.Equal(10, Math.Abs(lines[0][0].dEast), 6);
            Assert.Equal(5, Math.Abs(lines[1][0].dEast), 6);
            Assert.Equal(20, Math.Abs(lines[2][0].dEast), 6);
            // Opposite signs show that left and right lines fall on opposite sides. The test does
            // not fix which sign counts as left.
            Assert.True(Math.Sign(lines[0][0].dEast) == -Math.Sign(lines[1][0].dEast));
        }

        // Straight diagonal base lines with a middle node at non-integer coordinates: each parallel
        // line's middle corner lies beside that node, not at the origin or off the line.
        [Fact]
        public void ParallelLines_StraightBaseLineWithMiddleNode_KeepTheCornerBesideTheNode()
        {
            // Both base lines are straight. The second one steps by (3, 4), so each segment is 5
            // long. Each parallel line's corner at index 1 should therefore sit exactly one
            // interval, 10, from the base line's middle node.
            foreach (PointXY[] baseLine in new[]
            {
                new[] { new PointXY(0.1, 0.1), new PointXY(50.3, 50.3), new PointXY(100.7, 100.7) },
                new[] { new PointXY(0.5, 0.3), new PointXY(3.5, 4.3), new PointXY(6.5, 8.3) },
            })
            {
                ParalleLine layout = new ParalleLine();
                layout.ParalleLeftCount = 1;
                layout.ParalleLeftInterval = 10;
                layout.ParalleRightCount = 1;
                layout.ParalleRightInterval = 10;
                layout.AddRange(baseLine);
                List<PointXY[]> lines = new List<PointXY[]>();

                Assert.True(layout.ComulateLine(ref lines));

                // Both the left line and the right line are checked.
                foreach (PointXY[] l in lines)
                    Assert.Equal(10, PointXY.Distance(l[1].dNorth, l[1].dEast, baseLine[1].dNorth, baseLine[1].dEast), 6);
            }
        }

        [Fact]
        public void LineLayouts_NeedAtLeastTwoBasePoints()
        {
            ParalleLine parallel = new ParalleLine();
            parallel.ParalleLeftCount = 1;
            parallel.ParalleLeftInterval = 10;
            parallel.Add(new PointXY(0, 0));
            VerticlaLine cross = new VerticlaLine();
            cross.Add(new PointXY(0, 0));
            // The list starts as null, and the assertion on it below shows that a failed call
            // leaves the ref argument unassigned.
            List<PointXY[]> lines = null;

            // A single base point is too few for a line, so both layout kinds return false.
            Assert.False(parallel.ComulateLine(ref lines));
            Assert.False(cross.ComulateLine(ref lines));
            Assert.Null(lines);
        }

        [Fact]
        public void CrossLines_SpanLeftPlusRightWidth_FromTheStartOfTheBaseLine()
        {
            VerticlaLine cross = new VerticlaLine();
            cross.VerticlaInterval = 25;
            cross.VerticlaLeftWidth = 5;
            cross.VerticlaRightWidth = 7;
            cross.AddRange(NorthLine());
            List<PointXY[]> lines = new List<PointXY[]>();

            Assert.True(cross.ComulateLine(ref lines));

            // Stations every 25 along 100 give 0, 25, 50, 75 and 100, which makes five lines. The
            // assertion allows more than that.
            Assert.True(lines.Count >= 5);
            foreach (PointXY[] l in lines)
                Assert.Equal(12, Math.Abs(l[0].dEast - l[1].dEast), 6);
            // The first and last cross lines sit at the two ends of the base line.
            Assert.Equal(0, lines[0][0].dNorth, 6);
            Assert.Equal(100, lines[lines.Count - 1][0].dNorth, 6);
        }

        [Fact]
        public void BaseLineFactory_MakesTheLineKindTheMenuChose()
        {
            BaseLineFactory factory = new BaseLineFactory();

            // DoParallelLine yields ParrCrossBaseLine, and DoNull yields no line at all.
            Assert.IsType<ParrCrossBaseLine>(factory.CreateBaseLine(DrawLineOperation.DoParallelLine));
            Assert.IsType<SectorBaseLine>(factory.CreateBaseLine(DrawLineOperation.DoSectorLine));
            Assert.IsType<AreaBaseLine>(factory.CreateBaseLine(DrawLineOperation.DoAreaLine));
            Assert.Null(factory.CreateBaseLine(DrawLineOperation.DoNull));
        }

        // A sector from 0 to 360 degrees is a full circle: its end stays 360, so every interval gets a line.
        [Fact]
        public void SectorLines_FromZeroTo360_CoverTheFullCircle()
        {
            SectorLine sector = new SectorLine();
            sector.SectorStartAngle = 0;
            sector.SectorEndAngle = 360;
            sector.SectorInterval = 90;
            sector.SectorInnerR = 10;
            sector.SectorOutR = 20;
            sector.Add(new PointXY(0, 0));
            List<PointXY[]> lines = new List<PointXY[]>();

            // The span of 360 at interval 90 gives four steps. Adding both ends makes five lines,
            // and the 360 end is kept rather than folded back to 0.
            Assert.True(sector.ComulateLine(ref lines));

            // 0, 90, 180, 270 and 360
            Assert.Equal(5, lines.Count);
            // Index 2 is 180. Its second point lies at the outer radius of 20 on the negative
            // dNorth side of the centre.
            Assert.Equal(-20, lines[2][1].dNorth, 6);
        }

        // With the plan window away from the screen's corner, "delete screen" takes off the line in the
        // middle of the viewer and keeps one far outside it.
        [Fact]
        public void DeleteScreen_TakesTheLinesInTheViewer_WhereverTheWindowIs()
        {
            // These flags reach the private instance fields and methods used below.
            BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            using (PlanLine.PlanLineMainForm form = new PlanLine.PlanLineMainForm())
            using (Timer answer = new Timer { Interval = 100 })
            {
                // The window is moved far from the screen's corner. A screen-to-coordinate
                // conversion that ignored the window's position would then select the wrong lines.
                form.Location = new System.Drawing.Point(3000, 3000);
                ControlLib.LayerViewer viewer = (ControlLib.LayerViewer)typeof(Survey.BaseForm).GetField("chartLayersViewer", f).GetValue(form);
                SurveyLib.PLManager plans = ((SurveyLib.PLineLayer)typeof(Survey.BaseForm).GetField("planLineLayer", f).GetValue(form)).PlanManager;
                System.Drawing.Point middle = new System.Drawing.Point(viewer.ClientSize.Width / 2, viewer.ClientSize.Height / 2);
                ParrCrossBaseLine inside = new ParrCrossBaseLine(), outside = new ParrCrossBaseLine();
                // The inside line joins the viewer's centre to a point 5 px away from it. The
                // outside line lies thousands of pixels beyond the viewer's top-left.
                inside.AddBasePoints(new[] { viewer.CoordinateLayer.ScreenToCoord(middle), viewer.CoordinateLayer.ScreenToCoord(middle + new System.Drawing.Size(5, 5)) });
                outside.AddBasePoints(new[] { viewer.CoordinateLayer.ScreenToCoord(new System.Drawing.Point(-5000, -5000)), viewer.CoordinateLayer.ScreenToCoord(new System.Drawing.Point(-4990, -4990)) });
                plans.Add(inside);
                plans.Add(outside);
                // The delete button's handler is expected to open a DeleteAllToolForm. Every 100
                // ms the timer invokes the delete-screen link handler on each open
                // DeleteAllToolForm, passing null sender and args. ToArray snapshots OpenForms,
                // because that collection can change while the handler runs.
                answer.Tick += (s, e) =>
                {
                    foreach (PlanLine.Controls.DeleteAllToolForm open in Application.OpenForms.OfType<PlanLine.Controls.DeleteAllToolForm>().ToArray())
                        typeof(PlanLine.Controls.DeleteAllToolForm).GetMethod("linkLabelDeleteScreen_LinkClicked", f).Invoke(open, new object[] { null, null });
                };
                answer.Start();
                object button = typeof(PlanLine.PlanLineMainForm).GetField("toolStripButtonDelete", f).GetValue(form);
                // A line left in view is redrawn after the deletion, which under Mono ends in GDI's
                // missing CreatePen; the deletion has been made by then.
                Record.Exception(() => typeof(PlanLine.PlanLineMainForm).GetMethod("toolStripButtonDelete_Click", f).Invoke(form, new[] { button, EventArgs.Empty }));

                // Only the line outside the viewer should remain in the plan manager.
                Assert.Equal(new SurveyLib.BaseLine[] { outside }, plans.BaseLines);
            }
        }

        // An area line opened in its setting window and saved keeps its fractional spacing and angle.
        [Fact]
        public void AreaSetting_SavedUnchanged_KeepsFractionalSpacingAndAngle()
        {
            AreaBaseLine line = new AreaBaseLine();
            // The three points form a right-angled corner with sides 0.001 long.
            line.AddBasePoint(new PointXY(30.0, 120.0));
            line.AddBasePoint(new PointXY(30.001, 120.0));
            line.AddBasePoint(new PointXY(30.001, 120.001));
            line.Angle = 30.25;
            line.ParlineInternal = 2.5;
            using (PlanLine.AreaSetForm form = new PlanLine.AreaSetForm(line))
            {
                // Save runs with the values left exactly as loaded, so any rounding in the form's
                // fields would show up on the line.
                form.Save();
            }
            // DoEvents processes any messages still pending from the disposed form before the
            // values are checked.
            Application.DoEvents();

            Assert.Equal(2.5, line.ParlineInternal, 6);
            Assert.Equal(30.25, line.Angle, 6);
        }
    }
}
