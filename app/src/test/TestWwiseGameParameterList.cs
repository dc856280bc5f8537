/*
 * Drives two Wwise properties in opposite sine waves around 50 with amplitude 50, one cycle taking
 * 60 / Frequency updates. The list element gets 50 minus the offset the main property adds.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	class TestWwiseGameParameterListSub
	{
		[WwiseProperty]
		public float ArrayFloatProperty;
	}

	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseGameParameterList : Behavior
	{
		[WwiseProperty]
		public float FloatProperty;

		public List<TestWwiseGameParameterListSub> Array = new List<TestWwiseGameParameterListSub>();

		public float Frequency = 1.0f; // Hz
		private uint Count;

		public override void awake()
		{
			Array.Add(new TestWwiseGameParameterListSub());
		}

		public override void update()
		{
			// E.g. Frequency 1: a 60-count cycle, so Count 15 is a quarter turn and FloatProperty
			// becomes 100.
			float rad = math.PI2 * (Count / (60.0f /( Frequency)));
			float sine = math.sinf(rad) * 50.0f;

			FloatProperty = 50.0f + sine;
			Array[0].ArrayFloatProperty = 50.0f - sine;

			Count++;
			if(Count > (uint)(60.0f / Frequency))
			{
				Count = 0;
			}
		}
	}

	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseGameParameterListInherit : TestWwiseGameParameterList
	{}

}
