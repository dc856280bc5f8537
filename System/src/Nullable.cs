/*
 * Wraps a value type with a flag that only the constructor sets, so a default instance holds no
 * value. Value throws when the instance is empty, whereas GetValueOrDefault() returns the stored
 * field, which is default(T) in that case.
 */
using System;
using System.Runtime.InteropServices;

namespace System {
	[Serializable]
	[StructLayout (LayoutKind.Sequential)]
	public struct Nullable<T> where T : struct {
		bool mHasValue;
		T mValue;
		public bool HasValue { get { return mHasValue; } }
		public T Value { get { if (!mHasValue) throw new InvalidOperationException(); return mValue; } }

		public Nullable (T value) {
			mValue = value;
			mHasValue = true;
		}

		public T GetValueOrDefault () { return mValue; }
		public T GetValueOrDefault (T defaultValue) { if (!mHasValue) return defaultValue; return mValue; }

		public override bool Equals (object other) {
			// An empty instance equals only null; otherwise the stored value's Equals decides.
			if (!mHasValue) return other == null;
			if (other == null) return false;
			return mValue.Equals (other);
		}

		public override int GetHashCode () {
			if (!mHasValue) return 0;
			return mValue.GetHashCode ();
		}

		public override string ToString () {
			if (!mHasValue) return "";
			return mValue.ToString ();
		}
	}
}
