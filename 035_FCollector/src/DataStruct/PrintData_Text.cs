
/*
 * Subclass of PrintBaseStruct that adds no fields or behaviour, only an empty constructor.
 */
namespace FCollector.DataStruct
{
    /// <summary>
    /// 圖紙上的文字
    /// </summary>
    public class PrintData_Text : PrintBaseStruct
    {

        public PrintData_Text()
        {
        }
    }
}
