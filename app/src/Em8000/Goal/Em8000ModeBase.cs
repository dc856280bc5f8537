/*
 * Shared base for Em8000 mode goals. It will not start without an action status. Activation wraps
 * the context target in an AITarget and sets first-score, every-frame arbitration. Processing
 * fails the goal once the target is lost or final cutting has begun. The shotgun and saw lists are
 * protected for derived goals to match weapons against.
 */
using System.Collections.Generic;
using app.AI;
using app.Em3000.Goal;

namespace app.Em8000.Goal
{
	public abstract class Em8000ModeBase : Em3000.Goal.Base
	{
		protected List<WeaponID> ShotgunIDList = new List<WeaponID>()
		{
			WeaponID.ShotGun,
			WeaponID.Shotgun_DB,
			WeaponID.Shotgun_M37,

            WeaponID.Shotgun_M37S
        };

        protected List<WeaponID> SawIDList = new List<WeaponID>()
		{
			WeaponID.CircularSaw,
			WeaponID.ChainSaw,
		};

		protected AITarget AITarget = null;

		public override bool precondition()
		{
			if (MyAction.Em8000ActionStatus == null) return false;
			return base.precondition();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			this.AITarget = new AITarget();
			this.AITarget.TargetObj = this.Context.Target;
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
		}

		protected override bool processOwn()
		{
			if (MyThink.Target == null)
			{
				sendFailEvent();
				return true;
			}

			if (MyAction.Em8000ActionStatus.IsCuttingFinal)
			{
				sendFailEvent();
				return true;
			}

			return base.processOwn();
		}
	}
}
