/*
 * Rest goal that picks one variant of action 2 on activation and plays it as its only step-mode
 * sub-goal. In reserve state a random roll picks variant 1 or 0. Otherwise the pick depends on
 * horizontal distance to the target against a per-mode short distance, and a lost arm forces
 * variant 0 when the target is far.
 */
using via;
using app.Em3000.Evaluator;
using app.Command;

namespace app.Em3000.Goal
{
	/// <summary>
	/// おくつろぎゴールクラス
	/// </summary>
	public class Rest : Base
	{
		private ActionCode _ActionCode;
		private float _DistanceShort;
		
		public override bool precondition()
		{
			return hasTarget();
		}
		
		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			// Unlisted modes leave _DistanceShort at its previous value, which starts at zero.
			switch(MyThink.BattleMode)
			{
				case Em3000Think.Mode.Chapter3Battle1:
					_DistanceShort = MyThink.BattleDirective.chapter3Battle1.DistanceShort;
					break;
				case Em3000Think.Mode.Chapter3Battle1Final:
				case Em3000Think.Mode.Em8000Axe:
					_DistanceShort = MyThink.BattleDirectiveAxe.DistanceShort;
					break;
				case Em3000Think.Mode.Chapter3Battle2:
					_DistanceShort = MyThink.BattleDirective.chapter3Battle2.DistanceShort;
					break;
			}

			if(MyAction.isReserve())
			{
				// A roll under 60 selects variant 1; any other roll selects variant 0.
				var ran = Util.getRandI(0, 100);
				if (ran < 60)
				{
					_ActionCode = new ActionCode(2, 1);
				}
				else
				{
					_ActionCode = new ActionCode(2, 0);
				}
			}
			else
			{
				var distance = MathEx.distanceXZ(Context.GameObject, Context.Target);
				if (distance <= _DistanceShort)
				{
					// In the near branch the switch maps rolls 0 to 3 onto variants 0, 2, 3 and 4.
					// Variant 5 appears only in the far branch.
					var rand = Util.getRandI(0, 3);


					switch (rand)
					{
						case 0:
							_ActionCode = new ActionCode(2, 0);
							break;
						case 1:
							_ActionCode = new ActionCode(2, 2);
							break;
						case 2:
							_ActionCode = new ActionCode(2, 3);
							break;
						case 3:
							_ActionCode = new ActionCode(2, 4);
							break;
					}
				}
				else
				{
					var rand = Util.getRandI(0, 4);


					switch (rand)
					{
						case 0:
							_ActionCode = new ActionCode(2, 0);
							break;
						case 1:
							_ActionCode = new ActionCode(2, 2);
							break;
						case 2:
							_ActionCode = new ActionCode(2, 3);
							break;
						case 3:
							_ActionCode = new ActionCode(2, 4);
							break;
						case 4:
							_ActionCode = new ActionCode(2, 5);
							break;
					}

					// せめて腕を持ってたら威嚇だけにしてほしいです
					if(null != MyAction.Em8000LostController && MyAction.Em8000LostController.IsLostArm)
					{
						_ActionCode = new ActionCode(2, 0);
					}
				}
			}
			var mov = new app.AI.CommonGoal.Action()
			{
				ActionCode = _ActionCode
			};
			SubGoalUpdater.addBasicGoal(mov);
		}

		/// <summary>
		/// 無効化時に呼ばれる関数
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
