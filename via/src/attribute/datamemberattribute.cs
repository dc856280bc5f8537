/*
 * Field-only attribute carrying an optional alias name for the marked field.
 */
using System;

namespace via.attribute
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DataMemberAttribute : Attribute
	{
		private int _order;

		public string aliasName { get; set; }
	}
}
