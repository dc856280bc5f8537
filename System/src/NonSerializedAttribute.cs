namespace System
{
	using System;

	/// <summary>
	///   .NET Framework uses the NonSerializedAttribute custom attribute to identify
	///   fields that are not to be serialized when an object's containing type is
	///   serialized.
	/// </summary>
	public sealed class NonSerializedAttribute : Attribute
	{
		/// <summary>
		/// A marker with no state; its presence on a field is all that matters.
		/// </summary>
		public NonSerializedAttribute()
		{
		}
	}
}
