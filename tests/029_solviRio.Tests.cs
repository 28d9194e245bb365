using System.Runtime.Serialization;
using solviRio.SystemSet;
using Xunit;

namespace Tests
{
    public class SolviRioTests
    {
        // The calibration reads every measured speed through FlowSpeedProcess before the fit:
        // three significant figures from 1 up, two below 1, zero gives "".
        [Theory]
        [InlineData("1.5", "1.50")]
        [InlineData("12.345", "12.3")]
        [InlineData("0.0456", "0.046")]
        [InlineData("0", "")]
        public void Calibration_rounds_speeds_before_the_fit(string input, string expected)
        {
            var form = (CalibrationForm)FormatterServices.GetUninitializedObject(typeof(CalibrationForm));
            Assert.Equal(expected, form.FlowSpeedProcess(input));
        }

        // Calibration mode 3 fits y = a0 + (a1 + b*level)*x through the same call CalibrationForm makes.
        [Fact]
        public void Calibration_level_fit_recovers_coefficients()
        {
            double[] x = { 0.2, 0.5, 0.9, 1.3, 1.7 };
            double[] level = { 1.0, 2.0, 1.5, 3.0, 2.5 };
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = 0.05 + (0.9 + 0.02 * level[i]) * x[i];
            double[] c = iHDataProcess.HAreaCaculate.MultiLine(x, y, level, x.Length, 1);
            Assert.Equal(0.05, c[0], 6);
            Assert.Equal(0.9, c[1], 6);
            Assert.Equal(0.02, c[2], 6);
        }
    }
}
