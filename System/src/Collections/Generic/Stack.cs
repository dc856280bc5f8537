/*
 * Keeps a last-in, first-out stack in an array, with the items in slots 0 to mSize - 1 and the top
 * at mSize - 1. Push doubles the array when it is full, and Pop clears the freed slot. ToArray,
 * CopyTo and the Enumerator all present items top first, running from the highest index down.
 */
namespace System.Collections.Generic
{
	[Serializable]
	public class Stack<T> : IEnumerable<T>, System.Collections.ICollection, System.Collections.IEnumerable
	{
		private const int DefaultCapacity = 4;
		private T[] mArray;
		private int mSize;
		[NonSerialized]
		private object mSyncRoot;

		public int Count
		{
			get
			{
				return this.mSize;
			}
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				if (this.mSyncRoot == null)
				{
					System.Threading.Interlocked.CompareExchange<object>(ref this.mSyncRoot, new object(), null);
				}
				return this.mSyncRoot;
			}
		}

		public Stack()
		{
			this.mArray = new T[4];
			this.mSize = 0;
		}

		public Stack(int capacity)
		{
			this.mArray = new T[capacity];
			this.mSize = 0;
		}

		public Stack(IEnumerable<T> collection)
		{
			// An ICollection source is copied with one CopyTo into an array sized exactly to its
			// count, so its last item becomes the top. Any other source is pushed item by item, so
			// later items also end up nearer the top.
			ICollection<T> collection2 = collection as ICollection<T>;
			if (collection2 != null)
			{
				int count = collection2.Count;
				this.mArray = new T[count];
				collection2.CopyTo(this.mArray, 0);
				this.mSize = count;
				return;
			}
			this.mSize = 0;
			this.mArray = new T[4];
			using (IEnumerator<T> enumerator = collection.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					this.Push(enumerator.Current);
				}
			}
		}

		public void Clear()
		{
			// Only the used slots are cleared, releasing their values before the count resets.
			Array.Clear(this.mArray, 0, this.mSize);
			this.mSize = 0;
		}

		public bool Contains(T item)
		{
			int num = this.mSize;
			while (num-- > 0)
			{
				if (item == null)
				{
					if (this.mArray[num] == null)
					{
						return true;
					}
				}
				else if (this.mArray[num] != null && EqualityComparer<T>.Default.Equals(this.mArray[num], item))
				{
					return true;
				}
			}
			return false;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			if (array.Length - arrayIndex < this.mSize)
			{
				throw new ArgumentException();
			}
			// Copies from bottom to top, then reverses that range, so the top item lands at
			// arrayIndex.
			Array.Copy(this.mArray, 0, array, arrayIndex, this.mSize);
			Array.Reverse(array, arrayIndex, this.mSize);
		}

		void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
		{
			if (array.Rank != 1)
			{
				throw new ArgumentException();
			}
			if (array.GetLowerBound(0) != 0)
			{
				throw new ArgumentException();
			}
			if (array.Length - arrayIndex < this.mSize)
			{
				throw new ArgumentException();
			}
			try
			{
				Array.Copy(this.mArray, 0, array, arrayIndex, this.mSize);
				Array.Reverse(array, arrayIndex, this.mSize);
			}
			catch (ArrayTypeMismatchException)
			{
				throw new ArgumentException();
			}
		}

		public Stack<T>.Enumerator GetEnumerator()
		{
			return new Stack<T>.Enumerator(this);
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return new Stack<T>.Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new Stack<T>.Enumerator(this);
		}

		public void TrimExcess()
		{
			// Uses the same 90% rule as the queue: with a length of 10, fewer than 9 items shrink
			// the array to exactly mSize slots.
			int num = (int)((double)this.mArray.Length * 0.9);
			if (this.mSize < num)
			{
				T[] array = new T[this.mSize];
				Array.Copy(this.mArray, 0, array, 0, this.mSize);
				this.mArray = array;
			}
		}

		public T Peek()
		{
			if (this.mSize == 0)
			{
				throw new InvalidOperationException();
			}
			return this.mArray[this.mSize - 1];
		}

		public T Pop()
		{
			if (this.mSize == 0)
			{
				throw new InvalidOperationException();
			}
			T result = this.mArray[--this.mSize];
			this.mArray[this.mSize] = default(T);
			return result;
		}

		public void Push(T item)
		{
			T[] array;
			if (this.mSize == this.mArray.Length)
			{
				// An empty array grows to 4 slots; otherwise capacity doubles, for example from 4
				// to 8.
				array = new T[(this.mArray.Length == 0) ? 4 : (2 * this.mArray.Length)];
				Array.Copy(this.mArray, 0, array, 0, this.mSize);
				this.mArray = array;
			}
			array = this.mArray;
			int size;
			// Writes at the old size and then counts the item: with mSize 2 the item goes to slot
			// 2 and mSize becomes 3.
			this.mSize = (size = this.mSize) + 1;
			array[size] = item;
		}

		public T[] ToArray()
		{
			T[] array = new T[this.mSize];
			for (int i = 0; i < this.mSize; i++)
			{
				// Output slot i takes the item i places below the top, so index 0 holds the top.
				array[i] = this.mArray[this.mSize - i - 1];
			}
			return array;
		}

		/// <summary>
		/// Uses -2 for not started, -1 for finished or disposed, and otherwise the index of the
		/// current item. The first MoveNext starts at the top, and each later call steps down one
		/// slot.
		/// </summary>
		[Serializable]
		public struct Enumerator : IEnumerator<T>, IDisposable, System.Collections.IEnumerator
		{
			private Stack<T> mStack;
			private int mIndex;
			private T mCurrentElement;

			public T Current
			{
				get
				{
					if (this.mIndex == -2)
					{
						throw new InvalidOperationException();
					}
					if (this.mIndex == -1)
					{
						throw new InvalidOperationException();
					}
					return this.mCurrentElement;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if (this.mIndex == -2)
					{
						throw new InvalidOperationException();
					}
					if (this.mIndex == -1)
					{
						throw new InvalidOperationException();
					}
					return this.mCurrentElement;
				}
			}

			internal Enumerator(Stack<T> stack)
			{
				this.mStack = stack;
				this.mIndex = -2;
				this.mCurrentElement = default(T);
			}

			public void Dispose()
			{
				this.mIndex = -1;
			}

			public bool MoveNext()
			{
				if (this.mIndex == -2)
				{
					// For an empty stack this gives -1, so the first call reports finished at
					// once.
					this.mIndex = this.mStack.mSize - 1;
					bool flag = this.mIndex >= 0;
					if (flag)
					{
						this.mCurrentElement = this.mStack.mArray[this.mIndex];
					}
					return flag;
				}
				if (this.mIndex == -1)
				{
					return false;
				}
				bool flag2 = --this.mIndex >= 0;
				if (flag2)
				{
					this.mCurrentElement = this.mStack.mArray[this.mIndex];
				}
				else
				{
					this.mCurrentElement = default(T);
				}
				return flag2;
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.mIndex = -2;
				this.mCurrentElement = default(T);
			}
		}
	}
}
