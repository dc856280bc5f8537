/*
 * Steps two Wwise enum properties to their next value once every 61 updates, each cycling through
 * three members; one sits on the behavior, the other on the first list element added in awake.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	class TestWwiseStateListSub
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
	class TestWwiseStateList : Behavior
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

		public List<TestWwiseStateListSub> Array = new List<TestWwiseStateListSub>();

		private uint Count;

		public override void awake()
		{
			Array.Add(new TestWwiseStateListSub());
		}

		public override void update()
		{
			Count++;
			// Count runs from 1 to 61 before the step and reset.
			if(Count > 60)
			{
				EnumProperty = (PropertyEnum)((int)EnumProperty + 1);
				// Max only marks the end; e.g. Three + 1 gives Max, which wraps to One.
				if(EnumProperty == PropertyEnum.Max)
				{
					EnumProperty = PropertyEnum.One;
				}

				// Only element 0 is stepped; others added later are left alone.
				TestWwiseStateListSub TestWwiseStateListSub = Array[0];
				TestWwiseStateListSub.ArrayEnumProperty = (TestWwiseStateListSub.ArrayEnum)((int)TestWwiseStateListSub.ArrayEnumProperty + 1);
				if(TestWwiseStateListSub.ArrayEnumProperty == TestWwiseStateListSub.ArrayEnum.Max)
				{
					TestWwiseStateListSub.ArrayEnumProperty = TestWwiseStateListSub.ArrayEnum.Ichi;
				}

				Count = 0;
			}
		}
	}

	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseStateListInherit : TestWwiseStateList
	{}
}
