/*
 * Keeps a first-in, first-out queue in a circular array. mHead indexes the oldest item, mTail is
 * the slot the next Enqueue writes, and mSize is the count; both indices advance modulo the array
 * length. When Enqueue finds the buffer full it grows it through SetCapacity, which unwraps the
 * items so they start at index 0. The copy methods and ToArray treat wrapped contents as two runs,
 * mHead to the array end and then 0 onward, and the Enumerator reads items by their offset from
 * the head.
 */
namespace System.Collections.Generic
{
	public class Queue<T> : IEnumerable<T>, System.Collections.ICollection, System.Collections.IEnumerable
	{
		private const int DefaultCapacity = 4;
		private T[] mArray;
		private int mHead;
		private int mTail;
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

		public Queue()
		{
			this.mArray = new T[4];
		}

		public Queue(int capacity)
		{
			if (capacity < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			// A capacity of 0 is allowed; the first Enqueue then grows the array to 4 slots.
			this.mArray = new T[capacity];
			this.mHead = 0;
			this.mTail = 0;
			this.mSize = 0;
		}

		public Queue(IEnumerable<T> collection)
		{
			this.mArray = new T[4];
			this.mSize = 0;
			using (IEnumerator<T> enumerator = collection.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					this.Enqueue(enumerator.Current);
				}
			}
		}

		public void Clear()
		{
			// If the head is before the tail, the items form one contiguous run; otherwise they
			// wrap, and both runs are cleared.
			if (this.mHead < this.mTail)
			{
				Array.Clear(this.mArray, this.mHead, this.mSize);
			}
			else
			{
				Array.Clear(this.mArray, this.mHead, this.mArray.Length - this.mHead);
				Array.Clear(this.mArray, 0, this.mTail);
			}
			this.mHead = 0;
			this.mTail = 0;
			this.mSize = 0;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			int num = array.Length;
			if (num - arrayIndex < this.mSize)
			{
				throw new ArgumentException();
			}
			// After the check above, num2 always equals mSize.
			int num2 = (num - arrayIndex < this.mSize) ? (num - arrayIndex) : this.mSize;
			if (num2 == 0)
			{
				return;
			}
			// Example: with array length 5, mHead 3 and size 4, the first copy takes the 2 items
			// at indices 3 and 4, and the remaining 2 are copied from index 0 to arrayIndex + 2.
			int num3 = (this.mArray.Length - this.mHead < num2) ? (this.mArray.Length - this.mHead) : num2;
			Array.Copy(this.mArray, this.mHead, array, arrayIndex, num3);
			num2 -= num3;
			if (num2 > 0)
			{
				Array.Copy(this.mArray, 0, array, arrayIndex + this.mArray.Length - this.mHead, num2);
			}
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			if (array.Rank != 1)
			{
				throw new ArgumentException();
			}
			if (array.GetLowerBound(0) != 0)
			{
				throw new ArgumentException();
			}
			int length = array.Length;
			if (index < 0 || index > length)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (length - index < this.mSize)
			{
				throw new ArgumentException();
			}
			int num = (length - index < this.mSize) ? (length - index) : this.mSize;
			if (num == 0)
			{
				return;
			}
			try
			{
				int num2 = (this.mArray.Length - this.mHead < num) ? (this.mArray.Length - this.mHead) : num;
				Array.Copy(this.mArray, this.mHead, array, index, num2);
				num -= num2;
				if (num > 0)
				{
					Array.Copy(this.mArray, 0, array, index + this.mArray.Length - this.mHead, num);
				}
			}
			catch (ArrayTypeMismatchException)
			{
				// An element-type mismatch during Array.Copy is reported as ArgumentException.
				throw new ArgumentException();
			}
		}

		public void Enqueue(T item)
		{
			if (this.mSize == this.mArray.Length)
			{
				// Doubles the capacity, computing in long, but always grows by at least 4: a
				// length of 0 becomes 4, 1 becomes 5, and 4 becomes 8.
				int num = (int)((long)this.mArray.Length * 200L / 100L);
				if (num < this.mArray.Length + 4)
				{
					num = this.mArray.Length + 4;
				}
				this.SetCapacity(num);
			}
			this.mArray[this.mTail] = item;
			// The tail wraps to 0 after the last slot, so writes continue into slots freed by
			// Dequeue.
			this.mTail = (this.mTail + 1) % this.mArray.Length;
			this.mSize++;
		}

		public Queue<T>.Enumerator GetEnumerator()
		{
			return new Queue<T>.Enumerator(this);
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return new Queue<T>.Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new Queue<T>.Enumerator(this);
		}

		public T Dequeue()
		{
			if (this.mSize == 0)
			{
				throw new InvalidOperationException();
			}
			T result = this.mArray[this.mHead];
			// The vacated slot is reset to default so the array no longer holds the dequeued
			// value.
			this.mArray[this.mHead] = default(T);
			this.mHead = (this.mHead + 1) % this.mArray.Length;
			this.mSize--;
			return result;
		}

		public T Peek()
		{
			if (this.mSize == 0)
			{
				throw new InvalidOperationException();
			}
			return this.mArray[this.mHead];
		}

		public bool Contains(T item)
		{
			int num = this.mHead;
			int num2 = this.mSize;
			// Walks mSize slots starting at mHead and wraps with the modulo, so only live items
			// are compared; null is matched with == null.
			while (num2-- > 0)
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
				num = (num + 1) % this.mArray.Length;
			}
			return false;
		}

		internal T GetElement(int i)
		{
			// i is an offset from the oldest item: with mHead 3 and length 5, i = 3 reads index 1.
			return this.mArray[(this.mHead + i) % this.mArray.Length];
		}

		public T[] ToArray()
		{
			T[] array = new T[this.mSize];
			if (this.mSize == 0)
			{
				return array;
			}
			if (this.mHead < this.mTail)
			{
				Array.Copy(this.mArray, this.mHead, array, 0, this.mSize);
			}
			else
			{
				Array.Copy(this.mArray, this.mHead, array, 0, this.mArray.Length - this.mHead);
				Array.Copy(this.mArray, 0, array, this.mArray.Length - this.mHead, this.mTail);
			}
			return array;
		}

		private void SetCapacity(int capacity)
		{
			T[] array = new T[capacity];
			if (this.mSize > 0)
			{
				if (this.mHead < this.mTail)
				{
					Array.Copy(this.mArray, this.mHead, array, 0, this.mSize);
				}
				else
				{
					Array.Copy(this.mArray, this.mHead, array, 0, this.mArray.Length - this.mHead);
					Array.Copy(this.mArray, 0, array, this.mArray.Length - this.mHead, this.mTail);
				}
			}
			this.mArray = array;
			this.mHead = 0;
			// After unwrapping, the items fill slots 0 to mSize - 1, so the tail is mSize, or 0
			// when the new array is exactly full and the next write must wrap.
			this.mTail = ((this.mSize == capacity) ? 0 : this.mSize);
		}

		public void TrimExcess()
		{
			// Shrinks only when the queue is under 90% of capacity: a length of 10 gives a
			// threshold of 9, so 8 items trim the array to 8 slots while 9 items keep all 10.
			int num = (int)((double)this.mArray.Length * 0.9);
			if (this.mSize < num)
			{
				this.SetCapacity(this.mSize);
			}
		}

		/// <summary>
		/// mIndex is -1 before the first MoveNext and the current item's offset while enumerating.
		/// It becomes -2 after the end or after Dispose, and from then on MoveNext returns false
		/// until Reset.
		/// </summary>
		[Serializable]
		public struct Enumerator : IEnumerator<T>, IDisposable, System.Collections.IEnumerator
		{
			private Queue<T> mQueue;
			private int mIndex;
			private T mCurrentElement;

			public T Current
			{
				get
				{
					if (this.mIndex < 0)
					{
						if (this.mIndex == -1)
						{
							throw new InvalidOperationException();
						}
						throw new InvalidOperationException();
					}
					else
					{
						return this.mCurrentElement;
					}
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if (this.mIndex < 0)
					{
						if (this.mIndex == -1)
						{
							throw new InvalidOperationException();
						}
						throw new InvalidOperationException();
					}
					else
					{
						return this.mCurrentElement;
					}
				}
			}

			internal Enumerator(Queue<T> q)
			{
				this.mQueue = q;
				this.mIndex = -1;
				this.mCurrentElement = default(T);
			}

			public void Dispose()
			{
				this.mIndex = -2;
				this.mCurrentElement = default(T);
			}

			public bool MoveNext()
			{
				if (this.mIndex == -2)
				{
					return false;
				}
				this.mIndex++;
				// Compares against the queue's live mSize on every step, so the length of the walk
				// follows the current count.
				if (this.mIndex >= this.mQueue.mSize)
				{
					this.mIndex = -2;
					this.mCurrentElement = default(T);
					return false;
				}
				this.mCurrentElement = this.mQueue.GetElement(this.mIndex);
				return true;
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.mIndex = -1;
				this.mCurrentElement = default(T);
			}
		}
	}
}
