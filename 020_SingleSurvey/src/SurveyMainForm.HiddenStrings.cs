namespace SingleSurvey
{
    // Stand-in for the encoded string lookup that the designer code calls (GetString(id)). The encoded
    // table is not part of the project and nothing here decodes it: each id gives back its own digits,
    // so control names and resource keys stay distinct. No decoded text.
    public partial class SurveyMainForm
    {
        private static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
