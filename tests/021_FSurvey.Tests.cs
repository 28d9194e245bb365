using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FSurvey.Controls.MDIChild;
using FSurvey.Controls;
using Xunit;

namespace Tests
{
    public class FSurveyTests
    {
        // The PD3/PD4 panels blank a depth or velocity when the profiler sends its "no value" marker.
        [Fact]
        public void PDDataForm_IsValid_RefusesOnlyTheNoValueMarker()
        {
            // The rule needs no window: the form's constructor (designer, task hooks) is skipped.
            var form = (PDDataForm)FormatterServices.GetUninitializedObject(typeof(PDDataForm));
            Assert.False(form.IsValid(327.68f));
            Assert.False(form.IsValid(-327.68f));
            Assert.True(form.IsValid(327.67f));
            Assert.True(form.IsValid(0f));
        }

        // The chart property dialog offers the settings the chart has: ranges always, colour range
        // except on the speed profile, vector style on ship-track and layer charts, layers on the layer chart.
        [Theory]
        [InlineData(ImageCategory.SpeedProfile, 2)]
        [InlineData(ImageCategory.SpeedContour, 3)]
        [InlineData(ImageCategory.StickShip, 4)]
        [InlineData(ImageCategory.StratifyVel, 5)]
        public void PropertyForm_OffersTheChartsSettings(ImageCategory category, int options)
        {
            using (var form = new PropertyForm(new PropertyData(), new PropertyData(), category))
            {
                var tree = form.Controls.OfType<TreeView>().Single();
                Assert.Equal(options, tree.Nodes[0].Nodes.Count);
            }
        }
    }
}
