/*
 * Declares a class with no fields or methods, only an empty constructor.
 */
namespace iHDataProcess
{
    public class ASCIIDataProcess
    {
        public ASCIIDataProcess()
        {
        }
    }
}
