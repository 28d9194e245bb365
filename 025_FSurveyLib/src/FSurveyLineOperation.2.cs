namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
    }
}
