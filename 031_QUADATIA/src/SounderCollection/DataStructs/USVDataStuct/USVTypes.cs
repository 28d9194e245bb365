namespace SounderCollection.DataStructs.USVDataStuct
{
    /// <summary>
    /// Kinds of message exchanged with the boat.
    /// </summary>
    public enum MessageId
    {
        Other,
        ReStart,
        HomeModeSet
    }

    /// <summary>
    /// Navigation mode of the boat.
    /// </summary>
    public enum MODE_TYPE
    {
        Manual,
        Auto,
        Home
    }

    /// <summary>
    /// One heading point of the automatic course.
    /// </summary>
    public struct HeadingPointData
    {
        public double Lat;
        public double Lon;
    }
}
