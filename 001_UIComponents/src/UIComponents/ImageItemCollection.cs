/*
 * Keeps a fixed number of integer slots, each either Undefined (-1) or an index into an attached
 * ImageSet, and resolves slots to Image objects. Changing a slot or replacing the ImageSet raises
 * PropertyChange only when the value actually differs. The event arguments carry the slot number,
 * or Undefined when the whole set was replaced. The ImageSet and the subscribers are
 * NonSerialized, so only the slot array is serialized.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace UIComponents
{
	[Serializable]
	public class ImageItemCollection
	{
		public const int Undefined = -1;

		[NonSerialized] private ImageSet images;
		private readonly int[] indexes;
		[NonSerialized] private EventHandler propertyChange;

		public ImageItemCollection(int numImages)
		{
			// At least one slot is required, and every slot starts as Undefined, so IsEmpty is
			// true right after construction.
			if (numImages <= 0) throw new ArgumentException(WindowsAPI.ApplicationResources.GetString("IC_NumImagesMOE"));
			indexes = new int[numImages];
			for (var i = 0; i < numImages; i ++)
				indexes[i] = Undefined;
		}

		[Browsable(false)]
		public int this[int index]
		{
			get
			{
				if (index < 0 || index >= indexes.Length)
					throw new IndexOutOfRangeException("index : " + index + WindowsAPI.ApplicationResources.GetString("IC_MOR"));
				return indexes[index];
			}
			set
			{
				if (index < 0 || index >= indexes.Length)
					throw new IndexOutOfRangeException("index : " + index + WindowsAPI.ApplicationResources.GetString("IC_MOR"));
				// Assigning a slot its current value raises no event.
				if (indexes[index] != value)
				{
					indexes[index] = value;
					OnPropertyChange(index);
				}
			}
		}

		[Category("Images"), Description("ImageSet containing referenced images")]
		public ImageSet ImageSet
		{
			get { return images; }
			set
			{
				if (images != value)
				{
					images = value;
					// Passing Undefined as the index tells listeners that the set changed, not a
					// single slot.
					OnPropertyChange(Undefined);
				}
			}
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				for (var i = 0; i < indexes.Length; i ++)
					if (indexes[i] != Undefined) return false;
				return true;
			}
		}

		public bool IsDefined(int index)
		{
			return (index >= 0 && index < Count && indexes[index] != Undefined);
		}

		public bool IsImage(int index)
		{
			// Gives false when no set is attached or the slot is undefined. A slot holding 5 with
			// a set of 3 images also gives false, so Image returns null instead of reading past
			// the set.
			if (index < 0 || index >= Count || images == null || indexes[index] == Undefined)
				return false;
			return indexes[index] < images.Count;
		}

		public Image Image(int index)
		{
			// Out-of-range slots throw, but a valid slot with no resolvable image returns null.
			if (index < 0)
				throw new IndexOutOfRangeException("index : " + WindowsAPI.ApplicationResources.GetString("IC_MOR1"));
			if (index >= Count)
				throw new IndexOutOfRangeException("index : " + WindowsAPI.ApplicationResources.GetString("IC_MOR1"));
			if (!IsImage(index))
				return null;
			return images.Images[indexes[index]];
		}

		public event EventHandler PropertyChange
		{
			// Handlers are combined onto the NonSerialized field, so subscriptions are not
			// serialized.
			add { propertyChange = (EventHandler)Delegate.Combine(propertyChange, value); }
			remove { propertyChange = (EventHandler)Delegate.Remove(propertyChange, value); }
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			var other = obj as ImageItemCollection;
			if (other == null) return false;
			if (other == this) return true;
			// Only slot values are compared. The attached ImageSet plays no part in equality.
			if (Count != other.Count) return false;
			for (var i = 0; i < Count; i ++)
				if (indexes[i] != other.indexes[i])
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		protected virtual void OnPropertyChange(int index)
		{
			if (propertyChange != null)
				propertyChange(this, new PropertyChangeEventArgs(index));
		}

		[Browsable(false)]
		public bool IsSynchronized { get { return false; } }

		[Browsable(false)]
		public int Count { get { return indexes.Length; } }

		public void CopyTo(Array array, int index) { indexes.CopyTo(array, index); }

		[Browsable(false)]
		public object SyncRoot { get { return indexes; } }

		public IEnumerator GetEnumerator() { return indexes.GetEnumerator(); }

		public class PropertyChangeEventArgs : EventArgs
		{
			private readonly int index;

			public PropertyChangeEventArgs(int index)
			{
				this.index = index;
			}

			public int Index { get { return index; } }
			/// <summary>
			/// IsImageSet is true exactly when the event came from replacing the ImageSet.
			/// </summary>
			public bool IsImageIndex { get { return (index != Undefined); } }
			public bool IsImageSet { get { return !IsImageIndex; } }
		}
	}
}
