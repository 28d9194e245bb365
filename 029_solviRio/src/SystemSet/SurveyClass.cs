namespace solviRio.SystemSet
{
    /// <summary>
    /// Texts of the sign-test result of the calibration form.
    /// </summary>
    internal static class SurveyClass
    {
        /// <summary>The sign-test value is under its limit (1.15).</summary>
        public static string GetSigntestLowText()
        {
            return "Sign test: passed";
        }

        /// <summary>The sign-test value reaches its limit.</summary>
        public static string GetSigntestText()
        {
            return "Sign test: not passed";
        }
    }
}
