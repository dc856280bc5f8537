/*
 * Spends CPU time in update and lateUpdate, each gated by its own flag, running a triple loop
 * whose counts come from three serialized slider values.
 */
using System;
using via;
using via.attribute;
using via.render;
using app;

namespace app.Garnolor
{
	/// <summary>
	/// Burns frame time by calling the random generator Variable1*Variable2*Variable3 times per
	/// enabled phase. Example: 1000*1000*10 = 10,000,000 calls a frame.
	/// </summary>
	public class TestGarnolorOverhead : DoomsBehavior
	{
		[IgnoreDataMember]
		public bool IsUpdate;
		[IgnoreDataMember]
		public bool IsLateUpdate;
		[DataMemberAttribute,SliderAttribute(1,1000)]
		private UInt32 Variable1;
		[DataMemberAttribute,SliderAttribute(1,1000)]
		private UInt32 Variable2;
		[DataMemberAttribute,SliderAttribute(1,10)]
		private UInt32 Variable3;

		public override void update()
		{
			if(!IsUpdate)
				return;
			// The fields have no initializer, so a count of zero skips the loop entirely and makes
			// no calls.
			for(int a = 0;a < Variable1;++a)
			{
				for(int b = 0;b < Variable2;++b)
				{
					for(int c = 0;c < Variable3;++c)
					{
						// The result is discarded; only the call's cost matters.
						via.random.genF64();
					}
				}
			}
		}
		public override void lateUpdate()
		{
			if(!IsLateUpdate)
				return;
			// Same loop as update, so enabling both phases doubles the per-frame cost.
			for(int a = 0;a < Variable1;++a)
			{
				for(int b = 0;b < Variable2;++b)
				{
					for(int c = 0;c < Variable3;++c)
					{
						via.random.genF64();
					}
				}
			}
		}
	}
}
