/*
 * Stores a 16-byte identifier in explicit layout, with the last eight bytes visible both one by
 * one and as a single ulong, so equality and ordering compare them in one step. Construction,
 * parsing, generation, formatted output and CompareTo come from the runtime. Equality, the
 * ordering operators, hashing and the default string form are written in C#.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Pack = 8, Size = 16)]
	public struct Guid : IFormattable, IComparable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern string ToString(string format);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Guid(string source);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Guid(byte[] source);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Guid(int a, short b, short c, byte[] d);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Guid(int a, short b, short c, byte d, byte e, byte f, byte g, byte h, byte i, byte j, byte k);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern Guid(uint a, ushort b, ushort c, byte d, byte e, byte f, byte g, byte h, byte i, byte j, byte k);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(Guid v);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern Guid NewGuid();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern Guid Parse(string input);

		public string ToString(string format, IFormatProvider formatProvider)
		{
			return ToString(format);
		}

		/// <summary>
		/// Delegates to the runtime formatter with the "D" format string.
		/// </summary>
		public override string ToString()
		{
			return ToString("D");
		}

		public bool Equals(Guid obj)
		{
			return this == obj;
		}

		public static bool operator ==(Guid lhs, Guid rhs)
		{
			return lhs.mData1 == rhs.mData1 && lhs.mData2 == rhs.mData2 && lhs.mData3 == rhs.mData3 && lhs.mData4L == rhs.mData4L;
		}

		public static bool operator !=(Guid lhs, Guid rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Compares fields in the order mData1, mData2, mData3, mData4L and decides at the first
		/// field that differs. If mData1 is 1 on the left and 2 on the right, the result is true
		/// without looking further; equal Guids give false.
		/// </summary>
		public static bool operator <(Guid lhs, Guid rhs)
		{
			if (lhs.mData1 < rhs.mData1)
			{
				return true;
			}
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 < rhs.mData2)
			{
				return true;
			}
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 == rhs.mData2 && lhs.mData3 < rhs.mData3)
			{
				return true;
			}
			// The eight trailing bytes are compared as one unsigned 64-bit number, so each byte's
			// weight follows how the platform packs bytes into a ulong, not its offset from 8 to
			// 15.
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 == rhs.mData2 && lhs.mData3 == rhs.mData3 && lhs.mData4L < rhs.mData4L)
			{
				return true;
			}
			return false;
		}

		public static bool operator >(Guid lhs, Guid rhs)
		{
			if (lhs.mData1 > rhs.mData1)
			{
				return true;
			}
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 > rhs.mData2)
			{
				return true;
			}
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 == rhs.mData2 && lhs.mData3 > rhs.mData3)
			{
				return true;
			}
			if (lhs.mData1 == rhs.mData1 && lhs.mData2 == rhs.mData2 && lhs.mData3 == rhs.mData3 && lhs.mData4L > rhs.mData4L)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Any object that is not a boxed Guid, including null, gives false before the unboxing
		/// cast.
		/// </summary>
		public override bool Equals(object o)
		{
			if (!(o is Guid))
			{
				return false;
			}
			Guid other = (Guid)o;
			return mData1 == other.mData1 && mData2 == other.mData2 && mData3 == other.mData3 && mData4L == other.mData4L;
		}

		/// <summary>
		/// Hashes only mData1, so Guids that differ only in later fields share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)mData1;
		}

		public static readonly Guid Empty = default(Guid);

		[FieldOffset(0)]
		private uint mData1;

		[FieldOffset(4)]
		private ushort mData2;

		[FieldOffset(6)]
		private ushort mData3;

		[FieldOffset(8)]
		private byte mData4_0;

		[FieldOffset(9)]
		private byte mData4_1;

		[FieldOffset(10)]
		private byte mData4_2;

		[FieldOffset(11)]
		private byte mData4_3;

		[FieldOffset(12)]
		private byte mData4_4;

		[FieldOffset(13)]
		private byte mData4_5;

		[FieldOffset(14)]
		private byte mData4_6;

		[FieldOffset(15)]
		private byte mData4_7;

		/// <summary>
		/// Overlaps mData4_0 through mData4_7 at offset 8, so one read covers all eight bytes.
		/// </summary>
		[FieldOffset(8)]
		private ulong mData4L;
	}
}
