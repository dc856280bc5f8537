using System;

namespace via.attribute
{
	/// <summary>
	/// Marks a field or property that the Wwise tools show and edit.
	/// </summary>
	[System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class WwisePropertyAttribute : System.Attribute
	{
	}
}
