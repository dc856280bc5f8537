using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// 3x3 matrix in rows m0..m2, for the 2D transforms of via.vector; the matrix functions stay
	/// engine calls in via.matrix.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct mat3
	{
		public vec3 m0;
		public vec3 m1;
		public vec3 m2;

		public mat3(vec3 m0, vec3 m1, vec3 m2)
		{
			this.m0 = m0;
			this.m1 = m1;
			this.m2 = m2;
		}
	}
}
