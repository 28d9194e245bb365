using System;

namespace UIComponents
{
	/// <summary>
	/// The property of a text element or text style that changed.
	/// </summary>
	public enum TextElementProperty
	{
		FontProperty,
		TextColorProperty,
		BackColorProperty,
		HorizontalAlignmentProperty,
		VerticalAlignmentProperty,
		ImageSetProperty,
		SpacingAdjustmentProperty,
		IndentProperty,
	}

	public delegate void TextElementPropertyChangeEventHandler(object sender, TextElementPropertyChangeEventArgs e);

	/// <summary>
	/// An item of a TextElementCollection: it can be shown or hidden and tells of its property
	/// changes.
	/// </summary>
	public interface ITextElement
	{
		bool Visible { get; set; }

		event TextElementPropertyChangeEventHandler PropertyChange;
	}

	[Serializable]
	public class TextElement : ITextElement
	{
		private bool visible = true;

		[NonSerialized]
		private TextElementPropertyChangeEventHandler propertyChange;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public event TextElementPropertyChangeEventHandler PropertyChange
		{
			add { propertyChange += value; }
			remove { propertyChange -= value; }
		}
	}
}
