namespace iPDataOutput.Function
{
    /// <summary>
    /// Which page FileProcessForm opens on: 0, 1 and 2 pick the transfer, cut and combine tabs.
    /// </summary>
    public enum FileFunc
    {
        Transfer = 0,
        Cut = 1,
        Combine = 2
    }
}
