namespace FCollector.Functions
{
    /// <summary>
    /// Looks up a text of the collector's resources by its entry name; a name with no entry gives itself.
    /// </summary>
    public static class ResourcesTool
    {
        public static string GetResourceString(string name)
        {
            return FCollector.Properties.Resources.ResourceManager.GetString(name) ?? name;
        }
    }
}
