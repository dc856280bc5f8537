using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
	public sealed class NativeTypeAttribute : Attribute
	{
	}
}
