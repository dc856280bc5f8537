/*
 * Marker attribute with no data, allowed only on fields.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field)]
	public sealed class DataCompressAttribute : Attribute
	{
	}
}
