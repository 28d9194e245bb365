namespace FSurvey
{
    /// <summary>
    /// A key point of the survey: the parameter window reads its public fields by reflection. No
    /// caller in this program sets or reads one, so it holds none.
    /// </summary>
    public struct KeyPointStruct
    {
    }

    /// <summary>
    /// Fixed unit texts of the device parameters that do not follow the unit system.
    /// </summary>
    internal static class Unit
    {
        /// <summary>Unit of the phase-detector (PD) threshold: volts.</summary>
        internal const string PDChar = "V";
    }
}
