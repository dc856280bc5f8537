/*
 * Marker attribute with no data, usable on properties and fields.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IgnoreDataMemberAttribute : Attribute
	{
	}
}
