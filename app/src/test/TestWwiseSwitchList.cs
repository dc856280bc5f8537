/*
 * Every 61 updates advances two Wwise enum properties, one on the behavior and one on the list
 * element added in awake, each wrapping through three members.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	class TestWwiseSwitchListSub
	{
		public enum ArrayEnum
		{
			Ichi,
			Ni,
			San,
			Max,
		}

		[WwiseProperty]
		public ArrayEnum ArrayEnumProperty;
	}

	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseSwitchList : Behavior
	{
		public enum PropertyEnum
		{
			One,
			Two,
			Three,
			Max,
		}

		[WwiseProperty]
		public PropertyEnum EnumProperty;

		public List<TestWwiseSwitchListSub> Array = new List<TestWwiseSwitchListSub>();

		private uint Count;

		public override void awake()
		{
			Array.Add(new TestWwiseSwitchListSub());
		}

		public override void update()
		{
			Count++;
			// The 61st call steps both values and resets the count.
			if(Count > 60)
			{
				EnumProperty = (PropertyEnum)((int)EnumProperty + 1);
				// Reaching Max, the end marker, wraps back to One; e.g. Three + 1 gives Max, then
				// One.
				if(EnumProperty == PropertyEnum.Max)
				{
					EnumProperty = PropertyEnum.One;
				}

				// Only the first element is stepped, so the list must hold at least one, as awake
				// ensures.
				TestWwiseSwitchListSub TestWwiseSwitchListSub = Array[0];
				TestWwiseSwitchListSub.ArrayEnumProperty = (TestWwiseSwitchListSub.ArrayEnum)((int)TestWwiseSwitchListSub.ArrayEnumProperty + 1);
				if(TestWwiseSwitchListSub.ArrayEnumProperty == TestWwiseSwitchListSub.ArrayEnum.Max)
				{
					TestWwiseSwitchListSub.ArrayEnumProperty = TestWwiseSwitchListSub.ArrayEnum.Ichi;
				}

				Count = 0;
			}
		}
	}

	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseSwitchListInherit : TestWwiseSwitchList
	{}
}
