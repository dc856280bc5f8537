/*
 * Asks the molded order component to warp on a timer. The goal becomes eligible when the timer,
 * first set to 30, fires. Activation requests the warp and rearms the timer to 45 minus 5 per
 * living molded, so 3 alive gives 30.
 */
using via;
using via.effect;
using via.navigation;
using via.render;
using app;
using app.AI;
using app.Em8000;
using app.Em3000;
using app.Em4000.Goal;

namespace app.Em8000.Goal
{
    public class _OLD_Em8000MoldedWarp : Em3000.Goal.Base
	{
		private TinyTimer MyTinyTimer = new TinyTimer();

		private Em8000MoldedOrder MyMoldedOrder = null;

		protected override void doSetup()
		{
			base.doSetup();

			this.MyMoldedOrder = Context.GameObject.getComponent<Em8000MoldedOrder>();
			this.MyTinyTimer.set(30.0f, false);
		}

		public override bool precondition()
		{
			return MyTinyTimer.checkUpdate();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			MyMoldedOrder.requestWarp();
			this.MyTinyTimer.set(45.0f - 5f * MyMoldedOrder.getAliveMoldedNum(), false);
		}
	}
}
