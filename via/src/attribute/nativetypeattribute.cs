/*
 * Attribute allowed on types, enums, interfaces, methods, parameters and properties. It holds one
 * settable type-name string that stays null unless assigned.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property)]
	public sealed class NativeTypeAttribute : Attribute
	{
		/// <summary>
		/// The engine type a string crosses as, e.g. "AppString".
		/// </summary>
		public string Type { get; set; }
	}
}
