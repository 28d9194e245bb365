/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
namespace FVerticalVelocity.FunctionClass
{
    public class DataFilterClass
    {
        public DataFilterClass()
        {
        }
    }
}
