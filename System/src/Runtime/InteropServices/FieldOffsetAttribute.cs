/*
 * Stores a field offset integer that the constructor sets and that can be written again later.
 */
namespace System.Runtime.InteropServices
{
	using System;

	public sealed class FieldOffsetAttribute : Attribute
	{
		public int Value {
			get;
			set;
		}
		
		public FieldOffsetAttribute(int offset)
		{
			this.Value = offset;
		}
	}
}
