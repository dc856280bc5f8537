/*
 * Pair of unsigned integers x and y, laid out as a plain struct.
 */
using System;
using via.attribute;

namespace via
{
	[System.Serializable]
	[NativeType]
	public struct Uint2
	{
		public uint x;
		public uint y;

		public Uint2(uint x, uint y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
