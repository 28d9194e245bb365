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
    }
}
