using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// Three rows of four floats: a mat4 with its last column dropped after a transpose
	/// (see matrix.transpose3x4 and matrix.makeTranspose3x4).
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Float3x4
	{
		public Float4 m0;
		public Float4 m1;
		public Float4 m2;
	}
}
