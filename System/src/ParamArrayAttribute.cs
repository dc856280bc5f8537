/*
 * Data-free attribute for parameters, allowed once per parameter and inherited.
 */
namespace System
{
	using System;

	[AttributeUsage (AttributeTargets.Parameter, Inherited=true, AllowMultiple=false)]
	public sealed class ParamArrayAttribute : Attribute {
		public ParamArrayAttribute () {
		}
	}
}
