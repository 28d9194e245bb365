using System.Runtime.Serialization;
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
    }
}
