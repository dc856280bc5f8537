/*
 * Marker attribute that can be applied only to methods and carries no data.
 */
using System;

namespace System {
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MTAThreadAttribute : Attribute
	{
		public MTAThreadAttribute() {
		}
	}
}
