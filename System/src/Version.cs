/*
 * Sealed class holding no state; its only member is a parameterless constructor.
 */
using System;


namespace System
{
	public sealed class Version : Object
	{
	    public Version()
	    {
	    }
	}
}
