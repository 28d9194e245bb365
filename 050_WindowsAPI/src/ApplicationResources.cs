using System;
using System.Globalization;
using System.Resources;

namespace WindowsAPI
{
	/// <summary>
	/// The message texts of the controls, read by key from ApplicationResources.resx in the
	/// current UI culture.
	/// </summary>
	public static class ApplicationResources
	{
		private static readonly ResourceManager resourceManager =
			new ResourceManager("WindowsAPI.ApplicationResources", typeof(ApplicationResources).Assembly);

		public static string GetString(string name)
		{
			return resourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}
	}
}
