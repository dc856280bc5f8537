/*
 * Field attribute naming, by string, the member used as an items source. The name cannot change
 * because there is no setter.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field)]
	public sealed class TextEnumSelectorAttribute : Attribute
	{
		public TextEnumSelectorAttribute(string itemsSourceName)
		{
			this._itemsSourceName = itemsSourceName;
		}

		public string ItemsSourceName
		{
			get { return this._itemsSourceName; }
		}

		private string _itemsSourceName;
	}
}
