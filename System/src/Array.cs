/*
 * Serves as the base of every array. Element access, bounds, copying, sorting and cloning are
 * internal calls into the runtime, and the managed code adds convenience overloads and search
 * helpers on top. The int and long overloads of GetValue, SetValue, CopyTo and Copy either pack
 * their indices into an int array or narrow them to int, then forward to one runtime entry point.
 * The non-generic searches read through GetValue and compare with Object.Equals, and throw
 * RankException for arrays whose Rank is not 1. The generic helpers index T[] directly and call
 * the caller's delegate. IList members that would change the length throw, matching IsFixedSize.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace System
{

	[Serializable]
	public abstract class Array : ICloneable, IList, ICollection, IEnumerable
	{
		/// <summary>
		/// Typed enumerator whose Current getters are runtime calls; managed code only moves
		/// mIndex.
		/// </summary>
		internal class InternalEnumerator<T> : IEnumerator <T>, System.IDisposable, System.Collections.IEnumerator {
			internal InternalEnumerator ()
			{
				// Minus one places the enumerator before the first element, so the first MoveNext
				// lands on index 0.
				mIndex = -1;
			}

			public extern T Current { [MethodImpl (MethodImplOptions.InternalCall)] get; }
			
			public bool MoveNext ()
			{
				// The index advances only while a next element exists: for Length 3 it moves from
				// -1 to 0, 1 and 2, and the fourth call returns false without changing it.
				if (mIndex + 1 < mArray.Length) {
					++ mIndex;
					return true;
				}
				return false;
			}

			public void Reset ()
			{
				mIndex = -1;
			}

			public void Dispose ()
			{
			}

			extern object IEnumerator.Current { [MethodImpl (MethodImplOptions.InternalCall)] get; }

			/// <summary>
			/// Not assigned by any managed code in this class.
			/// </summary>
			private Array mArray;

			private int mIndex;
		}

		public object SyncRoot {
			get {
				// The array itself serves as the lock object.
				return this;
			}
		}

		public bool IsReadOnly {
			get {
				return false;
			}
		}
		
		public bool IsFixedSize {
			get {
				// Fixed size is why Add, Remove, RemoveAt and Insert below throw
				// NotSupportedException.
				return true;
			}
		}
		
		public bool IsSynchronized {
			get {
				return false;
			}
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern Array ();

		public extern int Length {
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
		}
		
		public extern int Rank {
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
		}

		public object GetValue (int index)
		{
			int[] index_arr;
			// Single-dimension access is expressed as a one-element index array for the runtime
			// GetValue(int[]).
			index_arr = new int[1] { index };
			return GetValue (index_arr);
		}

		public object GetValue (int index0, int index1)
		{
			int[] index_arr;
			index_arr = new int[2] { index0, index1 };
			return GetValue (index_arr);
		}
		
		public object GetValue (int index0, int index1, int index2)
		{
			int[] index_arr;
			index_arr = new int[3] { index0, index1, index2 };
			return GetValue (index_arr);
		}

		public object GetValue (long index)
		{
			int[] index_arr;
			// The long index is narrowed to int by a cast, as in every long overload here.
			index_arr = new int[1] { (int)index };
			return GetValue(index_arr);
		}

		public object GetValue (long index0, long index1)
		{
			int[] index_arr;
			index_arr = new int[2] { (int)index0, (int)index1 };
			return GetValue (index_arr);
		}

		public object GetValue (long index0, long index1, long index2)
		{
			int[] index_arr = new int[3];
			index_arr[0] = (int)index0;
			index_arr[1] = (int)index1;
			index_arr[2] = (int)index2;
			return GetValue (index_arr);
		}
		
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern int GetUpperBound (int d);
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern int GetLowerBound (int d);
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern int GetLength (int d);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern object GetValue (int[] indices);
		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void SetValue (object obj, int[] indices);

		public void SetValue (object obj, int index)
		{
			// Same packing as the GetValue overloads, feeding the runtime SetValue(object, int[]).
			int[] index_arr;
			index_arr = new int[1] { index };
			SetValue (obj, index_arr);
		}

		public void SetValue (object obj, long index)
		{
			int[] index_arr;
			index_arr = new int[1] { (int)index };
			SetValue (obj, index_arr);
		}

		public void SetValue (object obj, int index0, int index1)
		{
			int[] index_arr;
			index_arr = new int[2] { index0, index1 };
			SetValue (obj, index_arr);
		}

		public void SetValue (object obj, long index0, long index1)
		{
			int[] index_arr = new int[2];

			index_arr[0] = (int)index0;
			index_arr[1] = (int)index1;
			SetValue (obj, index_arr);
		}
		
		public void SetValue (object obj, int index0, int index1, int index2)
		{
			int[] index_arr = new int[3];
			index_arr[0] = index0;
			index_arr[1] = index1;
			index_arr[2] = index2;
			SetValue (obj, index_arr);
		}

		public void SetValue (object obj, long index0, long index1, long index2)
		{
			int[] index_arr = new int[3];
			index_arr[0] = (int)index0;
			index_arr[1] = (int)index1;
			index_arr[2] = (int)index2;
			SetValue (obj, index_arr);
		}

		public IEnumerator GetEnumerator ()
		{
			// Returns the runtime-backed SZArrayEnumerator rather than InternalEnumerator.
			return new Array.SZArrayEnumerator (this);
		}

		public extern int Count {
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern void CopyTo (Array dst, int startIndex);

		public void CopyTo (Array dst, long startIndex)
		{
			// Narrows the start index by a cast and forwards to the runtime CopyTo.
			CopyTo (dst, (int) startIndex);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Copy (Array src, Array dest, int length);

		public static void Copy (Array src, Array dest, long length)
		{
			Copy (src, dest, (int)length);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Copy (Array src, int srcIndex, Array dest, int destIndex, int length);

		public static void Copy (Array src, long srcIndex, Array dest, long destIndex, long length)
		{
			Array.Copy (src, (int)srcIndex, dest, (int)destIndex, (int) length);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern Array CreateInstance (Type elementType, int length);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Clear (Array array, int index, int length);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public extern object Clone ();

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Reverse (Array arr);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Reverse (Array arr, int startIndex, int count);

		[MethodImpl (MethodImplOptions.InternalCall)]
		public override extern string ToString ();

		public static void Sort (Array arr)
		{
			// These non-generic overloads cover the whole array by default (start 0, count
			// Length), pass a null comparer when none is given, and end in one of the two runtime
			// Sort calls.
			Sort (arr, 0, arr.Length, null);
		}

		public static void Sort (Array key, Array value)
		{
			Sort (key, value, 0, key.Length, null);
		}

		public static void Sort (Array arr, int startIndex, int count)
		{
			Sort (arr, startIndex, count, null);
		}

		public static void Sort (Array key, Array value, int startIndex, int count)
		{
			Sort (key, value, startIndex, count, null);
		}

		public static void Sort (Array arr, IComparer comparer)
		{
			Sort (arr, 0, arr.Length, comparer);
		}

		public static void Sort (Array key, Array value, IComparer comparer)
		{
			Sort (key, value, 0, key.Length, comparer);
		}

		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Sort (Array arr, int startIndex, int count, IComparer comparer);
		[MethodImpl (MethodImplOptions.InternalCall)]
		public static extern void Sort (Array key, Array value, int startIndex, int count, IComparer comparer);

		// Generic Sort
		public static void Sort <T> (T[] arr)
		{
			Sort <T> (arr, 0, arr.Length, null);
		}

		public static void Sort <TKey, TValue> (TKey[] key, TValue[] value)
		{
			Sort <TKey, TValue> (key, value, 0, key.Length, null);
		}

		public static void Sort <T> (T[] arr, Comparison<T> comp)
		{
			// The Comparison delegate is wrapped in FunctorComparer so that it reaches the runtime
			// as an IComparer<T>.
			Sort <T> (arr, 0, arr.Length, new FunctorComparer <T> (comp));
		}

		public static void Sort <TKey, TValue> (TKey[] key, TValue[] value, IComparer<TKey> comparer)
		{
			Sort <TKey, TValue> (key, value, 0, key.Length, comparer);
		}

		public static void Sort <T> (T[] arr, IComparer<T> comparer)
		{
			Sort <T> (arr, 0, arr.Length, comparer);
		}

		public static void Sort <T> (T[] arr, int startIndex, int count)
		{
			Sort <T> (arr, startIndex, count, null);
		}

		public static void Sort <TKey, TValue> (TKey[] key, TValue[] value, int startIndex, int count)
		{
			Sort <TKey, TValue> (key, value, startIndex, count, null);
		}

		[MethodImpl(MethodImplOptions.InternalCall)]		
		public static extern void Sort <T> (T[] arr, int startIndex, int count, IComparer <T> comparer);
		[MethodImpl(MethodImplOptions.InternalCall)]		
		public static extern void Sort <TKey, TValue> (TKey[] key, TValue[] value, int startIndex, int count, IComparer <TKey> comparer);

		////////////////////////////////////////////////////////////////////
		public static int IndexOf (Array arr, object value)
		{
			// Searches index with a single int, so multi-dimensional arrays are refused up front.
			if (arr.Rank != 1)
				throw new RankException ();

			var size = arr.Length;
			for (int i = 0; i < size; ++i) {
				object element = arr.GetValue (i);
				// The static Object.Equals lets a null element match a null value without calling
				// a method on null.
				if (System.Object.Equals (element,value))
					return i;
			}
			return -1;
		}

		public static int IndexOf (Array arr, object value, int startIndex)
		{
			if (arr.Rank != 1)
				throw new RankException ();
			
			// Because startIndex must be below Length, any start on an empty array throws here.
			if (startIndex < 0 || startIndex >= arr.Length)
				throw new ArgumentOutOfRangeException ();
			
			for (int i = startIndex; i < arr.Length; ++i) {
				object element = arr.GetValue (i);
				if (System.Object.Equals (element, value))
					return i;
			}

			return -1;
		}

		public static int IndexOf (Array arr, object value, int startIndex, int length)
		{
			if (arr.Rank != 1)
				throw new RankException ();

			// Only the upper end is checked against Length: start 2 with length 3 on a 5-element
			// array scans indices 2, 3 and 4.
			if ((startIndex < 0) || (startIndex + length > arr.Length))
				throw new ArgumentOutOfRangeException ();

			for (int i = startIndex; i < (startIndex + length); ++i) {
				object element = arr.GetValue (i);
				if (System.Object.Equals (element, value))
					return i;
			}

			return -1;
		}
		
		public static int LastIndexOf(Array arr, object value)
		{
			if (arr.Rank != 1)
				throw new RankException ();

			int count = arr.Length;
			// Scans from the last index down, so the highest matching index is returned.
			for (int i = count - 1; i >= 0; --i) {
				object element = arr.GetValue (i);
				if (System.Object.Equals (element, value))
					return i;
			}
			return -1;
		}

		public static int LastIndexOf (Array arr, object value, int startIndex)
		{
			if (arr.Rank != 1)
				throw new RankException ();

			// The start must be a valid index, while the scan below runs down to 0.
			if ((startIndex < 0) || (startIndex >= arr.Length))
				throw new ArgumentOutOfRangeException ();
						
			for (int i = startIndex; i >= 0; --i) {
				object element = arr.GetValue (i);
				if (System.Object.Equals (element, value))
					return i;
			}
			return -1;
		}

		public static int LastIndexOf (Array arr, object value, int startIndex, int length)
		{
			if (arr.Rank != 1)
				throw new RankException ();

			// The third test keeps the window inside the array: start 4 with length 5 reaches
			// index 0, and length 6 would reach -1 and throws.
			if ((startIndex < 0) || (startIndex >= arr.Length) || (startIndex-length+1 < 0))
				throw new ArgumentOutOfRangeException ();
			
			// The lower bound is exclusive, so length elements are checked. For example, start 4
			// and length 2 scan indices 4 and 3.
			for (int i = startIndex; i > (startIndex - length); --i) {
				object element = arr.GetValue (i);
				if (System.Object.Equals (element, value))
					return i;
			}
			return -1;
		}
		////////////////////////////////////////////////////////////////////

		public static void ForEach <T> (T[] arr, Action<T> action)
		{
			// ForEach, Find, FindLast, FindIndex, TrueForAll and FindAll all throw
			// ArgumentNullException for a null array or delegate before touching any element.
			if (arr == null || action == null)
				throw new ArgumentNullException ();

			int size = arr.Length;
			for (int i = 0; i < size; i++)
				action (arr [i]);
		}

		public static T Find <T> (T[] arr, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			int size = arr.Length;
			for (int i = 0; i < size; i++) {
				if (predicate (arr [i]))
					return arr [i];
			}
			// With no match the result is default(T), which cannot be told apart from a matching
			// element that equals default(T).
			return default (T);
		}

		public static T FindLast <T> (T[] arr, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			// For an empty array last is -1, so the loop never runs.
			int last = arr.Length - 1;
			for (int i = last; i >= 0; --i) {
				if (predicate (arr [i]))
					return arr [i];
			}
			return default (T);
		}

		public static int FindIndex <T> (T[] arr, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			int size = arr.Length;
			for (int i = 0; i < size; i++) {
				if (predicate (arr [i]))
					return i;
			}
			return -1;
		}

		public static int FindIndex <T> (T[] arr, int start, int count, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			// The last test is written as start > Length - count so that start + count is never
			// computed before validation: with Length 5, start 3 and count 2 pass (end 5), and
			// count 3 throws.
			if (start < 0 || start > arr.Length || count < 0 || start > arr.Length - count)
				throw new ArgumentOutOfRangeException ();

			int end = start + count;
			for (int i = start; i < end; i++) {
				if (predicate (arr [i]))
					return i;
			}
			return -1;
		}

		public static int IndexOf <T> (T[] array, T value)
		{
			// The generic IndexOf overloads all funnel into the start/count form below.
			return IndexOf <T> (array, value, 0, array.Length);
		}

		public static int IndexOf <T> (T[] array, T value, int start)
		{
			// A start past Length gives a negative count, which the range check below rejects.
			return IndexOf <T> (array, value, start, array.Length - start);
		}

		public static int IndexOf <T> (T[] array, T value, int start, int count)
		{
			// Unlike the non-generic version, no null check is made, so a null array fails on its
			// Length.
			if (count < 0 || start < 0 || start + count > array.Length)
				throw new ArgumentOutOfRangeException ();

			for (int i = start; i < start + count; i++) {
				// A null value matches only null elements; otherwise Equals is called on each
				// non-null element, never on a null one.
				if (value == null) {
					if (array [i] == null)
						return i;
				} else {
					T element = array [i];
					if (element != null && element.Equals (value))
						return i;
				}
			}
			return -1;
		}

		public static int LastIndexOf <T> (T[] array, T value)
		{
			// The early return avoids a start of -1 for an empty array.
			if (array.Length == 0)
				return -1;

			return LastIndexOf <T> (array, value, array.Length - 1, array.Length);
		}

		public static int LastIndexOf <T> (T[] array, T value, int count)
		{
			// The int argument is used as the start index, and a count of start plus one makes the
			// scan run from there down to index 0.
			return LastIndexOf <T> (array, value, count, count + 1);
		}

		public static int LastIndexOf <T> (T[] array, T value, int start, int count)
		{
			// Scans count elements downward from start, for example start 5 with count 3 checks 5,
			// 4 and 3; there is no range check of its own.
			for (int i = start; i > start - count; i--) {
				if (value == null) {
					if (array [i] == null)
						return i;
				} else {
					T element = array [i];
					if (element != null && element.Equals (value))
						return i;
				}
			}
			return -1;
		}

		public static bool Exists <T> (T[] arr, Predicate<T> predicate)
		{
			// Exists inherits FindIndex's null checks and stops at the first match.
			return FindIndex <T> (arr, predicate) != -1;
		}

		public static bool TrueForAll <T> (T[] arr, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			int size = arr.Length;
			for (int i = 0; i < size; i++) {
				if (!predicate (arr [i]))
					return false;
			}
			// An empty array yields true, since no element fails the predicate.
			return true;
		}

		public static T[] FindAll <T> (T[] arr, Predicate<T> predicate)
		{
			if (arr == null || predicate == null)
				throw new ArgumentNullException ();

			// The first pass counts matches so that the result array is allocated at its exact
			// size; the predicate is therefore called twice per element.
			int res = 0;
			int size = arr.Length;
			for (int i = 0; i < size; i++) {
				if (predicate (arr [i]))
					++res;
			}

			T[] ret = new T [res];
			res = 0;
			for (int i = 0; i < size; i++) {
				if (predicate (arr [i]))
					ret [res++] = arr [i];
			}
			return ret;
		}

		// Public



		public virtual int Add (System.Object obj)
		{
			// Add, Remove, RemoveAt and Insert throw because an array's length cannot change.
			throw new NotSupportedException ();
		}

		public virtual void Clear ()
		{
			// Resets every element through the runtime Clear over the full length.
			Array.Clear (this, 0, this.Length);
		}
		
		public virtual int IndexOf (System.Object obj)
		{
			// Goes through the static IndexOf, so it throws RankException on a multi-dimensional
			// array.
			return Array.IndexOf (this, obj);
		}

		public virtual void Remove (System.Object obj)
		{
			throw new NotSupportedException ();
		}
		
		public virtual void RemoveAt (int at)
		{
			throw new NotSupportedException ();
		}
		
		public virtual void Insert (int index, System.Object obj)
		{
			throw new NotSupportedException ();
		}

		public virtual bool Contains (object value)
		{
			// Contains is true when IndexOf finds any index, including 0.
			return Array.IndexOf (this, value) >= 0;
		}

		/// <summary>
		/// IList indexer; both accessors are runtime calls.
		/// </summary>
		public virtual extern object this [int i] {
			[MethodImpl (MethodImplOptions.InternalCall)]
			get;
			[MethodImpl (MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Every constructor and member apart from the fields is a runtime call, so its iteration
		/// logic lives in the runtime; GetEnumerator is the only place shown that creates it.
		/// </summary>
		internal class SZArrayEnumerator : IEnumerator {
			private Array mArray;
			private int mIndex;
			private int mCount;
			private int mStart;

			[MethodImpl (MethodImplOptions.InternalCall)]
			internal extern SZArrayEnumerator (Array array);
			[MethodImpl (MethodImplOptions.InternalCall)]
			internal extern SZArrayEnumerator (Array array, int count);
			[MethodImpl (MethodImplOptions.InternalCall)]
			internal extern SZArrayEnumerator (Array array, int count, int top);

			public extern object Current {
				[MethodImpl (MethodImplOptions.InternalCall)]
				get;
			}
	
			[MethodImpl (MethodImplOptions.InternalCall)]
			public extern bool MoveNext ();

			[MethodImpl (MethodImplOptions.InternalCall)]
			public extern void Reset ();
		}

		/// <summary>
		/// Adapts a Comparison&lt;T&gt; delegate to IComparer&lt;T&gt;, for use by
		/// Sort&lt;T&gt;(T[], Comparison&lt;T&gt;).
		/// </summary>
		internal sealed class FunctorComparer<T> : IComparer<T> {

			Comparison<T> mComparison;
		
			public FunctorComparer (Comparison<T> comparison)
			{
				this.mComparison = comparison;
			}

			public int Compare (T x, T y)
			{
				return mComparison (x, y);
			}
		}
	}
}
