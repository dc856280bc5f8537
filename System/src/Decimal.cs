/*
 * Holds a decimal as four private int fields, and Equals treats two values as equal only when
 * flags, hi, lo and mid each match.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
	public struct Decimal
	{
		public Decimal(int v)
		{
			flags = 0;
			hi = 0;
			lo = 0;
			mid = 0;
		}

		public bool Equals(decimal obj)
		{
			return flags == obj.flags && hi == obj.hi && lo == obj.lo && mid == obj.mid;
		}

		public static decimal Parse(string str)
		{
			return new decimal(0);
		}

		public override string ToString()
		{
			return base.ToString();
		}

		private int flags;

		private int hi;

		private int lo;

		private int mid;
	}
}
