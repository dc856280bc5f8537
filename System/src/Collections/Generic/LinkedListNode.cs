/*
 * Holds one value together with its ring links and its owning list. Next and Previous hide the
 * ring's wraparound: they return null at the tail and at the head, and on nodes that Invalidate
 * has detached.
 */
namespace System.Collections.Generic
{
	public sealed class LinkedListNode<T>
	{
		internal LinkedList<T> mList;
		internal LinkedListNode<T> mNext;
		internal LinkedListNode<T> mPrev;
		internal T mItem;

		public LinkedList<T> List
		{
			get
			{
				return this.mList;
			}
		}

		public LinkedListNode<T> Next
		{
			get
			{
				// A null mNext marks a detached node, and an mNext equal to the head marks the
				// tail.
				if (this.mNext != null && this.mNext != this.mList.mHead)
				{
					return this.mNext;
				}
				return null;
			}
		}

		public LinkedListNode<T> Previous
		{
			get
			{
				if (this.mPrev != null && this != this.mList.mHead)
				{
					return this.mPrev;
				}
				return null;
			}
		}

		public T Value
		{
			get
			{
				return this.mItem;
			}
			set
			{
				this.mItem = value;
			}
		}

		public LinkedListNode(T value)
		{
			this.mItem = value;
		}

		internal LinkedListNode(LinkedList<T> list, T value)
		{
			this.mList = list;
			this.mItem = value;
		}

		internal void Invalidate()
		{
			this.mList = null;
			this.mNext = null;
			this.mPrev = null;
		}
	}
}
