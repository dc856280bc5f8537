/*
 * Field or property attribute naming an access property by string. The parameterless form leaves
 * the name null, and a setter lets it change after construction.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class ManipulatorInspectBtnAttribute : Attribute
	{
		public ManipulatorInspectBtnAttribute()
		{
			this.mAccessPropertyName = null;
		}

		public ManipulatorInspectBtnAttribute(string propertyName)
		{
			this.mAccessPropertyName = propertyName;
		}

		public string AccessPropertyName
		{
			get { return this.mAccessPropertyName; }
			set { this.mAccessPropertyName = value; }
		}

		private string mAccessPropertyName;
	}
}
