/*
 * Field-only marker attribute that carries no data.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field)]
	public sealed class HideAttribute : Attribute
	{
	}
}
