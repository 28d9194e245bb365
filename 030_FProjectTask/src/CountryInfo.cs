/*
 * CountryInfo holds a name, a code and an ISO code as plain settable strings. It renders itself as
 * the name, a looked-up text, the code and a second looked-up text, fetching those two texts by
 * numeric id through LookupString and joining the four parts with JoinFour. Construction runs the
 * bootstrap warmup first and then hands the new instance to VAcQmfsra4XTWeaQybH.
 */
using Bootstrap;

namespace FProjectTask
{
	public partial class CountryInfo
	{
		/// <summary>
		/// The setters store any value, null included, with no checks.
		/// </summary>
		private string name;

		private string code;

		private string isoCode;

		public string Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				name = value;
			}
		}

		public string Code
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return code;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				code = value;
			}
		}

		public string IsoCode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return isoCode;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				isoCode = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// A null Name or Code shows as empty, since string.Concat treats null as empty.
			return (string)JoinFour(Name, LookupString(12166), Code, LookupString(12174));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CountryInfo()
		{
			// Every construction calls Warmup, and it runs before the instance is passed on.
			Initialize();
			VAcQmfsra4XTWeaQybH(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupString(int id)
		{
			// The result is typed as object, so callers cast it themselves.
			return Localization.ResourceLookup.ol99ukmDA(id);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object JoinFour(object first, object second, object third, object fourth)
		{
			// Each argument must be a string or null; any other type makes the cast throw
			// InvalidCastException.
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			Bootstrapper.Warmup();
		}
	}
}
