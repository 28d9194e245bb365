/*
 * Declares a public class that has no fields or methods.
 */
namespace FVerticalVelocity.FunctionClass
{
    public class DataFilterClass
    {
    }
}
