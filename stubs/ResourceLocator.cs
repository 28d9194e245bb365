// Stand-in for the hidden-string lookup ResourceLocator.Instance.ol99ukmDA that FlowSurvey's start
// reminder check (032 Program.GetLastTipSetting) reads its ini name, section, key and value from.
// It decodes nothing and no decoder is written: it returns the id's own digits, which are no
// decoded text but keep the keys distinct. The check therefore reads a file no one writes and the
// skip flag stays off.
public partial class ResourceLocator
{
    private static readonly ResourceLocator instance = new ResourceLocator();

    public static ResourceLocator Instance
    {
        get { return instance; }
    }

    public object ol99ukmDA(int id)
    {
        return id.ToString();
    }
}
