/*
 * Method-only marker attribute that carries no data.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Method)]
	public sealed class RemoteProcedureAttribute : Attribute
	{
	}
}
