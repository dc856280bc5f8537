/*
 * Exposes a static user service whose state and queries are all extern and have no managed body.
 * It offers two separate user lists, one counted by getUserInfoListCount and one by
 * getValidUserInfoListCount, each paired with its own index getter. UserInfoList and
 * ValidUserInfoList wrap these pairs as read-only IList views. The views hold no state: every
 * member reads the current ulong count, casts it to int, and widens int indices back to ulong for
 * the getter. Any operation that would change a list throws NotSupportedException.
 */
using via.attribute;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 0108 // Member hides inherited member

namespace via {
	[NativeType]
	public static class UserService {
		public extern static Type TypeInfo { get; }

		public extern static bool InitialUserAlwaysLoggedIn { get; }

		public extern static UserInfo InvalidUserInfo { get; }

		public extern static bool AcquirableInitialUserIndex { get; }

		public extern static UserIndex InitialUserIndex { get; }

		public extern static bool ExclusiveMode { get; set; }

		public extern static bool NoValidUsers { get; }

		public extern static ulong MaxLoginUserNum { get; }

		public extern static void__via_UserIndex_ UserLoginEvent { get; set; }

		public extern static void__via_UserIndex_ UserLogoutEvent { get; set; }

		/// <summary>
		/// getNativeUserId and getUserIndex take and return UserIndex and int in opposite
		/// directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static int getNativeUserId(UserIndex index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static UserIndex getUserIndex(int nativeUserId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static UserInfo getUserInfo(UserIndex index);

		[MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::UserService::getUserInfoList() is deprecated. use wrapped property via.UserService.UserInfoList instead.")]
		public extern static UserInfo getUserInfoList(ulong index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static ulong getUserInfoListCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static string getUserName(UserIndex index);

		[MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::UserService::getValidUserInfoList() is deprecated. use wrapped property via.UserService.ValidUserInfoList instead.")]
		public extern static UserInfo getValidUserInfoList(ulong index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static ulong getValidUserInfoListCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool hasInstance();


		/// <summary>
		/// Creates a new, stateless view on every read; it always reads through
		/// getUserInfoListCount and getUserInfoList.
		/// </summary>
		public static WrappedArrayContainer_UserInfoList UserInfoList { get { return new WrappedArrayContainer_UserInfoList(); } }

		public class WrappedArrayContainer_UserInfoList : IList<UserInfo> {
			public IEnumerator<UserInfo> GetEnumerator() {
				// The count is read once, when enumeration starts, so users added or removed
				// afterwards do not change how many items are yielded. Each int index is widened
				// to ulong for the getter.
				int ArrayLength = (int)UserService.getUserInfoListCount();

				for (int i = 0; i < ArrayLength; ++i) {
					yield return UserService.getUserInfoList((ulong)i);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(UserInfo item) {
				throw new NotSupportedException();
			}

			public void Clear() {
				throw new NotSupportedException();
			}

			/// <summary>
			/// Delegates to IndexOf, so it shares its reference-identity matching.
			/// </summary>
			public bool Contains(UserInfo item) {
				return IndexOf(item) != -1;
			}

			/// <summary>
			/// Writes Count users starting at dst[arrayIndex]. If dst is too short,
			/// IndexOutOfRangeException is thrown after the earlier slots are already written.
			/// </summary>
			public void CopyTo(UserInfo[] dst, int arrayIndex) {
				int index = 0;
				int ArrayLength = (int)UserService.getUserInfoListCount();

				for (int i = 0; i < ArrayLength; ++i) {
					dst[arrayIndex + index] = UserService.getUserInfoList((ulong)i);
					++index;
				}
			}

			public bool Remove(UserInfo item) {
				throw new NotSupportedException();
			}

			public int Count { get { return (int)UserService.getUserInfoListCount(); } }

			public bool IsReadOnly { get { return true; } }

			public int IndexOf(UserInfo item) {
				int ArrayLength = (int)UserService.getUserInfoListCount();
				for (int i = 0; i < ArrayLength; ++i) {
					// Only the very same UserInfo object matches; an object with equal contents
					// does not. A null item matches only an index whose getter returns null.
					if (ReferenceEquals(item, UserService.getUserInfoList((ulong)i))) return i;
				}

				return -1;
			}

			public void Insert(int index, UserInfo item) {
				throw new NotSupportedException();
			}

			public void RemoveAt(int index) {
				throw new NotSupportedException();
			}

			public UserInfo this[int index] {
				get {
					int ArrayLength = (int)UserService.getUserInfoListCount();
					// The index is checked against this list's own current count before the getter
					// is called. Example: with 2 users, index 1 is fetched as
					// getUserInfoList(1UL), and index 2 throws ArgumentOutOfRangeException.
					if (index < 0 || index >= ArrayLength) throw new ArgumentOutOfRangeException();

					return UserService.getUserInfoList((ulong)index);
				}

				set {
					throw new NotSupportedException();
				}

			}
		}

		/// <summary>
		/// Backed by the separate getValidUserInfoListCount and getValidUserInfoList pair, so its
		/// length can differ from UserInfoList. An index is checked only against this list's own
		/// count.
		/// </summary>
		public static WrappedArrayContainer_ValidUserInfoList ValidUserInfoList { get { return new WrappedArrayContainer_ValidUserInfoList(); } }

		public class WrappedArrayContainer_ValidUserInfoList : IList<UserInfo> {
			public IEnumerator<UserInfo> GetEnumerator() {
				// The count is read once, at the start of enumeration, and each int index is
				// widened to ulong for the getter.
				int ArrayLength = (int)UserService.getValidUserInfoListCount();

				for (int i = 0; i < ArrayLength; ++i) {
					yield return UserService.getValidUserInfoList((ulong)i);
				}
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return GetEnumerator();
			}

			public void Add(UserInfo item) {
				throw new NotSupportedException();
			}

			public void Clear() {
				throw new NotSupportedException();
			}

			public bool Contains(UserInfo item) {
				return IndexOf(item) != -1;
			}

			public void CopyTo(UserInfo[] dst, int arrayIndex) {
				int index = 0;
				int ArrayLength = (int)UserService.getValidUserInfoListCount();

				for (int i = 0; i < ArrayLength; ++i) {
					// Fills dst from arrayIndex onward. A destination that is too short fails
					// partway, with the earlier slots already written.
					dst[arrayIndex + index] = UserService.getValidUserInfoList((ulong)i);
					++index;
				}
			}

			public bool Remove(UserInfo item) {
				throw new NotSupportedException();
			}

			public int Count { get { return (int)UserService.getValidUserInfoListCount(); } }

			public bool IsReadOnly { get { return true; } }

			public int IndexOf(UserInfo item) {
				int ArrayLength = (int)UserService.getValidUserInfoListCount();
				for (int i = 0; i < ArrayLength; ++i) {
					// Matches by reference identity, in the same way as the full list.
					if (ReferenceEquals(item, UserService.getValidUserInfoList((ulong)i))) return i;
				}

				return -1;
			}

			public void Insert(int index, UserInfo item) {
				throw new NotSupportedException();
			}

			public void RemoveAt(int index) {
				throw new NotSupportedException();
			}

			public UserInfo this[int index] {
				get {
					int ArrayLength = (int)UserService.getValidUserInfoListCount();
					// Example: with 1 valid user, index 0 reaches getValidUserInfoList(0UL), and
					// index 1 throws before any getter call.
					if (index < 0 || index >= ArrayLength) throw new ArgumentOutOfRangeException();

					return UserService.getValidUserInfoList((ulong)index);
				}

				set {
					throw new NotSupportedException();
				}

			}
		}
	}
} // via
