/*
 * Carries which TextElementProperty changed, set once at construction and read through Property;
 * the collection passes it on unchanged through ElementChange.
 */
using System;
using System.Runtime.CompilerServices;

namespace UIComponents
{
	public class TextElementPropertyChangeEventArgs : EventArgs
	{
		private readonly TextElementProperty textElementProperty;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextElementPropertyChangeEventArgs(TextElementProperty property)
		{
			this.textElementProperty = property;
		}

		public TextElementProperty Property
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return textElementProperty;
			}
		}
	}
}
