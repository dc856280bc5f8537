/*
 * Class attribute that stores category bit flags as a uint. The flags combine, so Fsm | Mot gives
 * 3, and the parameterless constructor leaves 0, which is None.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class)]
	public class FsmCategoryAttribute : Attribute
	{
		[System.Flags]
		public enum Category
		{
			None = 0,
			Fsm = 1 << 0,
			Mot = 1 << 1,
		};


		public FsmCategoryAttribute()
		{
		}
		public FsmCategoryAttribute(Category flags)
		{
			this._CategoryFlags = (uint)flags;
		}

		public uint CategoryFlags
		{
			get { return this._CategoryFlags; }
		}

		private uint _CategoryFlags;
	}
}
