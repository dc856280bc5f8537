/*
 * At start, sets this object's timeline, if any, to loop and play.
 */
using via;
using via.attribute;
using via.timeline;

namespace app.test
{
	[MenuCategory("Behavior/Test/Dorvitra/")]
	class TestWwiseClip : Behavior
	{
		public override void start()
		{
			Timeline timeline = this.GameObject.getComponent<Timeline>();
			if(timeline)
			{
				timeline.Loop = true;
				timeline.PlayState = PlayState.Play;
			}

		}
	}
}
