namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// What a QUADATIATextBox accepts. Text, the zero value, attaches no input helper.
    /// </summary>
    public enum InputType
    {
        Text,
        Angle,
        Latitude,
        Longitude,
        Numeric,
        Int
    }
}
