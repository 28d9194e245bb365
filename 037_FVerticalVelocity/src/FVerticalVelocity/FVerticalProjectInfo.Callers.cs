namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo
    {
        /// <summary>Fills the survey-line branch of the project tree from the line manager.</summary>
        public void StartLoadDataTable()
        {
            ReadLineInfo();
        }
    }
}
