using HCollector.DataSturct;

namespace SCollector.FunctionClass
{
    public partial class SingleDisplayConfig : DisplayConfig
    {
        /// <summary>
        /// How survey records are drawn; LoadParam fills it from the display file and SaveParam
        /// writes it back.
        /// </summary>
        public RecordDisplay RecordParam = new RecordDisplay();

        public SingleDisplayConfig(string filePath) : base(filePath)
        {
        }
    }
}
