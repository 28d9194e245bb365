/*
 * Keeps an ordered list of text elements and raises two events: Change when the list or the
 * visibility of all elements changes, and ElementChange, relayed from each member's
 * PropertyChange. Adding an element subscribes elementPropertyChanged to it, and removal through
 * the CollectionBase hooks unsubscribes it. Add, Insert, AddRange and the moves write InnerList
 * directly and skip CollectionBase hooks, so they subscribe and raise Change themselves. Edits
 * through the indexer or the IList view go through the On...Complete overrides instead.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace UIComponents
{
	[Serializable]
	public class TextElementCollection : CollectionBase
	{
		/// <summary>
		/// Handlers are not serialized, so a deserialized collection starts with no subscribers.
		/// </summary>
		[NonSerialized]
		private EventHandler eventHandlerChange;
		[NonSerialized]
		private TextElementPropertyChangeEventHandler eventHandlerElementChange;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextElementCollection()
		{
		}

		public event EventHandler Change
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				eventHandlerChange = (EventHandler)Delegate.Combine(eventHandlerChange, value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				eventHandlerChange = (EventHandler)Delegate.Remove(eventHandlerChange, value);
			}
		}

		public event TextElementPropertyChangeEventHandler ElementChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				eventHandlerElementChange = (TextElementPropertyChangeEventHandler)Delegate.Combine(eventHandlerElementChange, value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				eventHandlerElementChange = (TextElementPropertyChangeEventHandler)Delegate.Remove(eventHandlerElementChange, value);
			}
		}

		/// <summary>
		/// Setting goes through List, so OnSetComplete moves the subscription from the old element
		/// to the new one and raises Change; getting reads InnerList and raises nothing.
		/// </summary>
		public TextElement this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (TextElement)base.InnerList[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.List[index] = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnChangeEvent()
		{
			if (eventHandlerChange != null)
			{
				eventHandlerChange(this, EventArgs.Empty);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnElementChangeEvent(TextElementPropertyChangeEventArgs eventArgs)
		{
			if (eventHandlerElementChange != null)
			{
				eventHandlerElementChange(this, eventArgs);
			}
		}

		/// <summary>
		/// A null element is ignored without raising Change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, ITextElement textElement)
		{
			if (textElement == null)
			{
				return;
			}
			base.InnerList.Insert(index, textElement);
			textElement.PropertyChange += elementPropertyChanged;
			OnChangeEvent();
		}

		/// <summary>
		/// Returns the new index, or -1 for null, in which case nothing is subscribed and no Change
		/// is raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Add(ITextElement textElement)
		{
			if (textElement == null)
			{
				return -1;
			}
			int index = base.InnerList.Add(textElement);
			if (index != -1)
			{
				textElement.PropertyChange += elementPropertyChanged;
				OnChangeEvent();
			}
			return index;
		}

		/// <summary>
		/// Null entries are skipped; Change is raised once after the loop, even when the array is
		/// empty or all null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(ITextElement[] textElements)
		{
			for (int i = 0; i < textElements.Length; i++)
			{
				ITextElement textElement = textElements[i];
				if (textElement != null)
				{
					textElement.PropertyChange += elementPropertyChanged;
					base.InnerList.Add(textElement);
				}
			}
			OnChangeEvent();
		}

		/// <summary>
		/// newIndex counts positions after the removal: for [A, B, C], MoveTo(0, 2) removes A to
		/// give [B, C] and inserts it at 2, giving [B, C, A]. Subscriptions are untouched because
		/// the element stays in the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveTo(int currIndex, int newIndex)
		{
			if (currIndex < 0 || currIndex >= base.Count || currIndex == newIndex)
			{
				return;
			}
			ITextElement element = this[currIndex];
			base.InnerList.RemoveAt(currIndex);
			base.InnerList.Insert(newIndex, element);
			OnChangeEvent();
		}

		/// <summary>
		/// Does nothing when element is not in the list or is already at newIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveTo(int newIndex, TextElement element)
		{
			int index = base.InnerList.IndexOf(element);
			if (index == -1 || index == newIndex)
			{
				return;
			}
			base.InnerList.RemoveAt(index);
			base.InnerList.Insert(newIndex, element);
			OnChangeEvent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideAll()
		{
			ShowAll(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowAll()
		{
			ShowAll(showAllElements: true);
		}

		/// <summary>
		/// Sets Visible on each element, then raises one Change for the whole batch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowAll(bool showAllElements)
		{
			foreach (ITextElement textElement in base.InnerList)
			{
				textElement.Visible = showAllElements;
			}
			OnChangeEvent();
		}

		/// <summary>
		/// ToArray, CopyTo, IndexOf and Contains only read InnerList and raise no events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITextElement[] ToArray()
		{
			return (ITextElement[])base.InnerList.ToArray(typeof(ITextElement));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(int index, Array array, int arrayIndex, int count)
		{
			base.InnerList.CopyTo(index, array, arrayIndex, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(ITextElement textElement)
		{
			return base.InnerList.IndexOf(textElement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(ITextElement textElement)
		{
			return base.InnerList.Contains(textElement);
		}

		/// <summary>
		/// Reached for inserts made through the IList view; the public Add and Insert write
		/// InnerList and do not reach it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			((ITextElement)value).PropertyChange += elementPropertyChanged;
			OnChangeEvent();
		}

		/// <summary>
		/// Runs before the list is emptied, while the elements are still there to unsubscribe;
		/// OnClearComplete then raises Change on the empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClear()
		{
			foreach (ITextElement textElement in base.InnerList)
			{
				textElement.PropertyChange -= elementPropertyChanged;
			}
			base.OnClear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			OnChangeEvent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			if (oldValue != null)
			{
				((ITextElement)oldValue).PropertyChange -= elementPropertyChanged;
			}
			if (newValue != null)
			{
				((ITextElement)newValue).PropertyChange += elementPropertyChanged;
			}
			OnChangeEvent();
		}

		/// <summary>
		/// Unsubscribes so a removed element stops forwarding PropertyChange.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemoveComplete(int index, object oldValue)
		{
			if (oldValue != null)
			{
				((ITextElement)oldValue).PropertyChange -= elementPropertyChanged;
			}
			OnChangeEvent();
		}

		/// <summary>
		/// Forwards the element's event args but not its sender, so ElementChange handlers see the
		/// collection as sender.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void elementPropertyChanged(object sender, TextElementPropertyChangeEventArgs e)
		{
			OnElementChangeEvent(e);
		}
	}
}
