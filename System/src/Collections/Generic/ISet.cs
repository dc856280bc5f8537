/*
 * Declares a set contract on top of ICollection: a bool-returning Add, four void methods that each
 * take another sequence, and six bool-returning methods that test this set against one.
 */
namespace System.Collections.Generic
{
	public interface ISet<T> : ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable
	{
		bool Add(T item);
		void UnionWith(IEnumerable<T> other);
		void IntersectWith(IEnumerable<T> other);
		void ExceptWith(IEnumerable<T> other);
		void SymmetricExceptWith(IEnumerable<T> other);
		bool IsSubsetOf(IEnumerable<T> other);
		bool IsSupersetOf(IEnumerable<T> other);
		bool IsProperSupersetOf(IEnumerable<T> other);
		bool IsProperSubsetOf(IEnumerable<T> other);
		bool Overlaps(IEnumerable<T> other);
		bool SetEquals(IEnumerable<T> other);
	}
}
