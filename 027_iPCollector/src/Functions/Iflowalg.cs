/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace iPCollector.Functions;

public class Iflowalg
{
	public Iflowalg()
	{
	}
}
