namespace FProjectTask
{
	public partial class CountryInfo
	{
		// Stand-in for an obfuscator runtime hook the constructor calls; it does no work for any job.
		private static void VAcQmfsra4XTWeaQybH(object self)
		{
		}
	}
}
