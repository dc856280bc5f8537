/*
 * Two AI conditions for the Em5520: one passes through the status flag for an attack hit, the
 * other turns true through a TinyTimer set to count up for the given number of seconds.
 */
using via;
using via.motion;
using via.render;
using app.AI;
using static app.AI.Evaluator;

namespace app.Em5520.Evaluator
{
	public class IsAttackHitEnable : Em5520ConditionBase
	{
		protected override bool condition()
		{
			return MyStatus.IsAttackHit;
		}
	}

	/// <summary>一定時間保持できるタイマー</summary>
	public class WaitTimer : Em5520ConditionBase
	{
		bool Reset = false;
		TinyTimer Timer = new TinyTimer();

		public WaitTimer(float sec, bool reset = false)
		{
			//使えるように
			Timer.set(sec, false, TinyTimer.Mode.Up);

			//リセットモード
			Reset = reset;
		}

		protected override bool condition()
		{
			// The flag given to the constructor is passed to every checkUpdate call.
			if( Timer.checkUpdate( Reset ) ){ return true; }

			return false;
		}
	}

}
