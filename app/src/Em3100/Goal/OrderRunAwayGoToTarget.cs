/*
 * Goal marked Obsolete: its precondition always returns false, and processOwn finishes
 * immediately.
 */
using System;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3100.Goal
{
	[Obsolete]
	public class OrderRunAwayGoToTarget : OrderGoto
	{
		public override bool precondition()
		{
			return false;
		}

		protected override void activateOwn()
		{
		}

		protected override bool processOwn()
		{
			return true;
		}

		protected override void doSetup()
		{
			base.doSetup();
		}
	}
}
