using System;
using System.Reflection;
using FCollector.DataStruct;
using FSurvey;
using Xunit;

namespace Tests
{
    public class FormNaviTests
    {
        // The navigation screen follows the survey line: the boat fix is the last GGA/GNGGA sentence of the
        // current record whose latitude and longitude are both set; other sentences and zero fixes are passed over.
        [Fact]
        public void Following_a_line_takes_its_last_valid_GGA_fix()
        {
            GPGGA saved = IFlowSys.GPGGA;
            try
            {
                ADPInfo adp = new ADPInfo();
                adp.GNSS = new[]
                {
                    new ADPDS_GNSS { Type = NMEAType.GGA, Latitude = 30.1, Longitude = 120.1 },
                    new ADPDS_GNSS { Type = NMEAType.GNGGA, Latitude = 30.2, Longitude = 120.3 },
                    new ADPDS_GNSS { Type = NMEAType.GGA, Latitude = 0, Longitude = 121.0 },
                    new ADPDS_GNSS { Type = NMEAType.VTG, Latitude = 31.0, Longitude = 122.0 },
                };
                FSurveyLine line = new FSurveyLine();
                line.CurIflowInfo = new iFlowInfo(adp);
                using (FormNavi navi = new FormNavi(line))
                {
                    Assert.Equal(30.2, IFlowSys.GPGGA.Latitude);
                    Assert.Equal(120.3, IFlowSys.GPGGA.Longitude);
                }
            }
            finally
            {
                IFlowSys.GPGGA = saved;
            }
        }

        // A GGA sentence sent on is moved from the antenna to the transducer: the ship-frame offset (2 m forward
        // here) is turned by the ship's heading, so at 90 degrees it moves the fix west, not south.
        [Fact]
        public void GgaOffset_TurnsTheAntennaOffsetByTheShipHeading()
        {
            HCollector.DataSturct.DevicePosition position = HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePositionParam;
            double oldX = position.GpsPosX;
            try
            {
                position.GpsPosX = position.TransducerPosX + 2;
                using (FormNavi navi = new FormNavi())
                {
                    // The ship layer is made on Load, which needs the chart's native drawing; an empty one holds the heading.
                    FieldInfo shipLayer = typeof(FormNavi).GetField("shipLayer", BindingFlags.Instance | BindingFlags.NonPublic);
                    object ship = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(shipLayer.FieldType);
                    ship.GetType().GetProperty("Heading").SetValue(ship, 90.0);
                    shipLayer.SetValue(navi, ship);
                    string gga = (string)typeof(FormNavi).GetMethod("getGGAOffset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(navi, new object[] { "$GPGGA,020000.00,3130.0000,N,12030.0000,E,4,12,0.8,10.0,M,0.0,M,,*00" });
                    string[] fields = gga.Split(',');
                    Assert.InRange(double.Parse(fields[2]), 3129.99999, 3130.00001);
                    Assert.InRange(double.Parse(fields[4]), 12029.99871, 12029.99877);
                }
            }
            finally { position.GpsPosX = oldX; }
        }

        // The survey-line button switches line picking on (the mode the chart's mouse-up picks a line in) and off.
        [Fact]
        public void SelectLine_button_toggles_line_picking()
        {
            using (FormNavi navi = new FormNavi())
            {
                MethodInfo click = typeof(FormNavi).GetMethod("tsbSelectLine_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                click.Invoke(navi, new object[] { null, EventArgs.Empty });
                Assert.Equal(SingleSurvey.EditMode.Line, navi.EditMode1);
                click.Invoke(navi, new object[] { null, EventArgs.Empty });
                Assert.Equal(SingleSurvey.EditMode.None, navi.EditMode1);
            }
        }

        // Several lines under a click bring up a chooser; cancelling it selects no line (not the one edited
        // before either) and leaves the chart out of the mode whose next click moves the selected line.
        [Fact]
        public void Cancelled_line_chooser_selects_no_line()
        {
            SurveyLib.BaseLine earlier = new SurveyLib.CommonBaseLine { lineName = "earlier" };
            SurveyLib.BaseLine[] lines = { new SurveyLib.CommonBaseLine { lineName = "a" }, new SurveyLib.CommonBaseLine { lineName = "b" } };
            using (FormNavi navi = new FormNavi())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(Survey.BaseForm).GetField("editBaseLine", flags).SetValue(navi, earlier);
                timer.Tick += (s, e) =>
                {
                    foreach (PlanLine.Controls.SelectLineForm f in System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<PlanLine.Controls.SelectLineForm>(System.Windows.Forms.Application.OpenForms)))
                        f.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                };
                timer.Start();
                typeof(FormNavi).GetMethod("LineObjectSelectOperation", flags).Invoke(navi, new object[] { new System.Drawing.Point(10, 10), lines });
                Assert.False(earlier.Selected);
                ControlLib.LayerViewer viewer = (ControlLib.LayerViewer)typeof(Survey.BaseForm).GetField("chartLayersViewer", flags).GetValue(navi);
                Assert.NotEqual(Collector.Operation.SelectedBaseLine, viewer.CurrentOperation);
            }
        }

        // Closing the navigation screen, whose Load builds its layers on the window's thread and starts no
        // start-up thread, goes through.
        [Fact]
        public void Closing_goes_through_without_a_startup_thread()
        {
            using (FormNavi navi = new FormNavi())
            {
                typeof(FormNavi).GetMethod("FormNavi_Close", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(navi, new object[] { navi, new System.Windows.Forms.FormClosingEventArgs(System.Windows.Forms.CloseReason.UserClosing, false) });
            }
        }
    }
}
