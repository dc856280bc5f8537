/*
 * Stores items in a circular doubly linked ring of nodes, where mHead is the first node and
 * mHead.mPrev is the last, so both ends are one step away. Insertions go through insertNodeBefore
 * or insertNodeToEmpty and removals through removeNode, and these helpers keep mCount in step.
 * Appending means inserting before the head, because in a ring that slot is the tail. Removed
 * nodes are invalidated so their links read as null, and the struct Enumerator walks the ring
 * once, starting at the head.
 */
namespace System.Collections.Generic
{
	public class LinkedList<T> : ICollection<T>, IEnumerable<T>, System.Collections.ICollection, System.Collections.IEnumerable
	{
		/// <summary>
		/// Null when the list is empty; otherwise the ring is closed and mHead.mPrev is the tail.
		/// </summary>
		internal LinkedListNode<T> mHead;
		internal int mCount;
		private object mSyncRoot;


		public int Count
		{
			get
			{
				return this.mCount;
			}
		}

		public LinkedListNode<T> First
		{
			get
			{
				return this.mHead;
			}
		}

		public LinkedListNode<T> Last
		{
			get
			{
				if (this.mHead != null)
				{
					return this.mHead.mPrev;
				}
				return null;
			}
		}

		bool ICollection<T>.IsReadOnly
		{
			get
			{
				return false;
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
					// CompareExchange installs the lock object only when none exists yet, so
					// callers that race on first access all return the same instance.
					System.Threading.Interlocked.CompareExchange<object>(ref this.mSyncRoot, new object(), null);
				}
				return this.mSyncRoot;
			}
		}

		public LinkedList()
		{
		}

		public LinkedList(IEnumerable<T> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			foreach (T current in collection)
			{
				this.AddLast(current);
			}
		}

		void ICollection<T>.Add(T value)
		{
			this.AddLast(value);
		}

		public LinkedListNode<T> AddAfter(LinkedListNode<T> node, T value)
		{
			// When node is the tail, its mNext is the head, so inserting before mNext appends
			// after the tail and the head does not move.
			LinkedListNode<T> linkedListNode = new LinkedListNode<T>(node.mList, value);
			this.insertNodeBefore(node.mNext, linkedListNode);
			return linkedListNode;
		}

		public void AddAfter(LinkedListNode<T> node, LinkedListNode<T> newNode)
		{
			this.insertNodeBefore(node.mNext, newNode);
			newNode.mList = this;
		}

		public LinkedListNode<T> AddBefore(LinkedListNode<T> node, T value)
		{
			LinkedListNode<T> linkedListNode = new LinkedListNode<T>(node.mList, value);
			this.insertNodeBefore(node, linkedListNode);
			// Inserting before the head puts the node in the ring's tail slot, so the head must
			// move to the new node for it to become first.
			if (node == this.mHead)
			{
				this.mHead = linkedListNode;
			}
			return linkedListNode;
		}

		public void AddBefore(LinkedListNode<T> node, LinkedListNode<T> newNode)
		{
			this.insertNodeBefore(node, newNode);
			newNode.mList = this;
			if (node == this.mHead)
			{
				this.mHead = newNode;
			}
		}

		public LinkedListNode<T> AddFirst(T value)
		{
			LinkedListNode<T> linkedListNode = new LinkedListNode<T>(this, value);
			if (this.mHead == null)
			{
				this.insertNodeToEmpty(linkedListNode);
			}
			else
			{
				this.insertNodeBefore(this.mHead, linkedListNode);
				this.mHead = linkedListNode;
			}
			return linkedListNode;
		}

		public void AddFirst(LinkedListNode<T> node)
		{
			if (this.mHead == null)
			{
				this.insertNodeToEmpty(node);
			}
			else
			{
				this.insertNodeBefore(this.mHead, node);
				this.mHead = node;
			}
			// The insert helpers set only the links, so the node's owner is assigned here after
			// insertion.
			node.mList = this;
		}

		public LinkedListNode<T> AddLast(T value)
		{
			LinkedListNode<T> linkedListNode = new LinkedListNode<T>(this, value);
			if (this.mHead == null)
			{
				this.insertNodeToEmpty(linkedListNode);
			}
			else
			{
				// In a ring, the slot before the head is after the tail, so the head stays put and
				// the value becomes last.
				this.insertNodeBefore(this.mHead, linkedListNode);
			}
			return linkedListNode;
		}

		public void AddLast(LinkedListNode<T> node)
		{
			if (this.mHead == null)
			{
				this.insertNodeToEmpty(node);
			}
			else
			{
				this.insertNodeBefore(this.mHead, node);
			}
			node.mList = this;
		}

		public void Clear()
		{
			LinkedListNode<T> linkedListNode = this.mHead;
			while (linkedListNode != null)
			{
				LinkedListNode<T> linkedListNode2 = linkedListNode;
				// Next is read before Invalidate clears mNext. Next returns null at the tail,
				// whose mNext is the head, so each node is invalidated exactly once.
				linkedListNode = linkedListNode.Next;
				linkedListNode2.Invalidate();
			}
			this.mHead = null;
			this.mCount = 0;
		}

		public bool Contains(T value)
		{
			return this.Find(value) != null;
		}

		public void CopyTo(T[] array, int index)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			if (index < 0 || index > array.Length)
			{
				throw new ArgumentOutOfRangeException();
			}
			// With an array of length 5 and index 2 there are 3 free slots: a count of 3 fills
			// slots 2 to 4, while a count of 4 throws ArgumentException.
			if (array.Length - index < this.Count)
			{
				throw new ArgumentException();
			}
			LinkedListNode<T> linkedListNode = this.mHead;
			if (linkedListNode != null)
			{
				// The loop stops when the walk returns to the head, so Count items are copied in
				// list order.
				do
				{
					array[index++] = linkedListNode.mItem;
					linkedListNode = linkedListNode.mNext;
				}
				while (linkedListNode != this.mHead);
			}
		}

		public LinkedListNode<T> Find(T value)
		{
			LinkedListNode<T> linkedListNode = this.mHead;
			EqualityComparer<T> @default = EqualityComparer<T>.Default;
			if (linkedListNode != null)
			{
				// Null is matched with == null rather than through the comparer. Each loop makes
				// at most one full turn and returns the first match counted from the head.
				if (value != null)
				{
					do
					{
						if (@default.Equals(linkedListNode.mItem, value))
						{
							return linkedListNode;
						}
						linkedListNode = linkedListNode.mNext;
					}
					while (linkedListNode != this.mHead);
				}
				else
				{
					do
					{
						if (linkedListNode.mItem == null)
						{
							return linkedListNode;
						}
						linkedListNode = linkedListNode.mNext;
					}
					while (linkedListNode != this.mHead);
				}
			}
			return null;
		}

		public LinkedListNode<T> FindLast(T value)
		{
			if (this.mHead == null)
			{
				return null;
			}
			// Starts at the tail and follows mPrev, so the match nearest the end wins; the loop
			// ends when it comes back to the tail.
			LinkedListNode<T> linkedListNode = this.mHead.mPrev;
			LinkedListNode<T> linkedListNode2 = linkedListNode;
			EqualityComparer<T> @default = EqualityComparer<T>.Default;
			if (linkedListNode2 != null)
			{
				if (value != null)
				{
					do
					{
						if (@default.Equals(linkedListNode2.mItem, value))
						{
							return linkedListNode2;
						}
						linkedListNode2 = linkedListNode2.mPrev;
					}
					while (linkedListNode2 != linkedListNode);
				}
				else
				{
					do
					{
						if (linkedListNode2.mItem == null)
						{
							return linkedListNode2;
						}
						linkedListNode2 = linkedListNode2.mPrev;
					}
					while (linkedListNode2 != linkedListNode);
				}
			}
			return null;
		}

		public LinkedList<T>.Enumerator GetEnumerator()
		{
			return new LinkedList<T>.Enumerator(this);
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public bool Remove(T value)
		{
			LinkedListNode<T> linkedListNode = this.Find(value);
			if (linkedListNode != null)
			{
				this.removeNode(linkedListNode);
				return true;
			}
			return false;
		}

		public void Remove(LinkedListNode<T> node)
		{
			this.removeNode(node);
		}

		public void RemoveFirst()
		{
			if (this.mHead == null)
			{
				throw new InvalidOperationException();
			}
			this.removeNode(this.mHead);
		}

		public void RemoveLast()
		{
			if (this.mHead == null)
			{
				throw new InvalidOperationException();
			}
			this.removeNode(this.mHead.mPrev);
		}

		private void insertNodeBefore(LinkedListNode<T> node, LinkedListNode<T> newNode)
		{
			newNode.mNext = node;
			newNode.mPrev = node.mPrev;
			node.mPrev.mNext = newNode;
			node.mPrev = newNode;
			this.mCount++;
		}

		private void insertNodeToEmpty(LinkedListNode<T> newNode)
		{
			newNode.mNext = newNode;
			newNode.mPrev = newNode;
			this.mHead = newNode;
			this.mCount++;
		}

		internal void removeNode(LinkedListNode<T> node)
		{
			// A node whose mNext is itself is the only node in the ring, so removing it empties
			// the list.
			if (node.mNext == node)
			{
				this.mHead = null;
			}
			else
			{
				node.mNext.mPrev = node.mPrev;
				node.mPrev.mNext = node.mNext;
				// Removing the head promotes its successor, so the ring keeps a first node.
				if (this.mHead == node)
				{
					this.mHead = node.mNext;
				}
			}
			// Invalidate runs after the neighbours are relinked, because it nulls the node's own
			// links and the relinking reads them.
			node.Invalidate();
			this.mCount--;
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			// Only arrays whose runtime type converts to T[] are accepted; any other array throws
			// ArgumentException before anything is copied.
			T[] typedArray = array as T[];
			if (typedArray == null)
			{
				throw new ArgumentException();
			}
			this.CopyTo(typedArray, index);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// mIndex is 0 before the first MoveNext, counts the items returned so far, and becomes
		/// Count + 1 once the walk ends. mNode is the next node to return, or null when the walk is
		/// done.
		/// </summary>
		public struct Enumerator : IEnumerator<T>, IDisposable, System.Collections.IEnumerator
		{
			private LinkedList<T> mList;
			private LinkedListNode<T> mNode;
			private T mCurrent;
			private int mIndex;

			public T Current
			{
				get
				{
					return this.mCurrent;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					// The non-generic Current rejects both the before-start and the after-end
					// states, while the generic Current simply returns mCurrent.
					if (this.mIndex == 0 || this.mIndex == this.mList.Count + 1)
					{
						throw new InvalidOperationException();
					}
					return this.mCurrent;
				}
			}

			internal Enumerator(LinkedList<T> list)
			{
				this.mList = list;
				this.mNode = list.mHead;
				this.mCurrent = default(T);
				this.mIndex = 0;
			}

			public bool MoveNext()
			{
				if (this.mNode == null)
				{
					this.mIndex = this.mList.Count + 1;
					return false;
				}
				this.mIndex++;
				this.mCurrent = this.mNode.mItem;
				this.mNode = this.mNode.mNext;
				// Reaching the head again means every node has been returned, so mNode is cleared
				// and the next call ends the walk.
				if (this.mNode == this.mList.mHead)
				{
					this.mNode = null;
				}
				return true;
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.mCurrent = default(T);
				this.mNode = this.mList.mHead;
				this.mIndex = 0;
			}

			public void Dispose()
			{
			}
		}
	}
}
