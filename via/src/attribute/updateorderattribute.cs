/*
 * Class attribute that takes an integer group id at construction and keeps it in a private field.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class)]
	public sealed class UpdateOrderAttribute : System.Attribute
	{
		public UpdateOrderAttribute(int groupId)
		{
			this._groupId = groupId;
		}

		private int _groupId;
	}
}
