/*
 * Search goal that walks to the action controller's SearchPos and records whether the search began
 * from a vision node or a hearing node. Activation sets the anger rate to 150. Arriving within 1.0
 * clears both nodes, sets IsSearchEnd, may show a search-end message for vision searches, and
 * sends success. Door-opening and down interrupts run alongside. Each update succeeds once a
 * target appears; fails on death, damage-down, a destroyed table or wall, or a cut leg; and
 * otherwise sets anger to zero when near SearchPos.
 */
using via;
using app.Command;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 探索ゴールクラス
	/// </summary>
	public class Search : Base
	{
		public enum Type
		{
			Non,
			Vision,
			Hearing
		}

		public override bool precondition()
		{
			return true;
		}

		/// <summary>
		/// 有効化時に呼ばれる関数
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			MyAction.IsSearch = true;
			MyAction.SearchType = (int)Search.Type.Non;
			// When both nodes are set, vision takes priority.
			if (null != MyAction.VisionNode)
			{
				MyAction.SearchType = (int)Search.Type.Vision;
			}
			else if (null != MyAction.HearingNode)
			{
				MyAction.SearchType = (int)Search.Type.Hearing;
			}
		
			MyAction.IsSearchEnd = false;
			MyAction.IsWalkSlow = false;
			
			// 怒りゲージを上げておく
			MyAction.setAngerRate(150.0f);
			
			// SearchPosを目的地に設定しておく
			if (null != MyAction.SearchPos)
			{
				// Without a SearchPos, the move keeps whatever Target already holds.
				Target = MyAction.SearchPos;
			}
			
			// 移動が終了したら
			var mov = new MoveToTarget()
			{
				target = Target,
				startupWaitForNav = true,
				endDistance = 1.0f
			};
			mov.SuccessHandler += (() =>
			{
				MyAction.VisionNode = null;
				MyAction.HearingNode = null;
				
				MyAction.IsSearchEnd = true;
			
				// 視認フラグはポジション・ノードもクリアしている為、ここで設定する。
				if (MyAction.SearchType == (int)Search.Type.Vision)
				{
					if(MyAction.setSearchEndMessage())
					{
						MyAction.IsMessageDelayTimerSetEnd = false;
					}
				}
				
				MyAction.SearchType = (int)Search.Type.Non;
				
				sendSuccessEvent();
			});
			SubGoalUpdater.addBasicGoal(mov);

			var door = new OpenDoor();
			door.evaluation.addEvaluator(new app.AI.CommonEvaluator.CurrentRouteNearDoor());
			door.evaluation.addEvaluator(new app.Em3000.Evaluator.IsOpenDoor()
			{
				IsInverse = true
			});
			SubGoalUpdater.addInterruptGoal(door);
			
			// ダウン検査追加
			var getDown = new GetDown();
			getDown.evaluation.addEvaluator(new IsChapter3Battle2());
			getDown.evaluation.addEvaluator(new IsNearLinkUpDown());
			getDown.evaluation.addEvaluator(new IsInEnemyExistArea());
			getDown.evaluation.addEvaluator(new IsDamage()
			{
				IsInverse = true
			});
			getDown.evaluation.addEvaluator(new IsGetDown()
			{
				IsInverse = true
			});
			SubGoalUpdater.addInterruptGoal(getDown);
		}

		protected override bool processOwn()
		{
			if (null != Context.Target)
			{
				sendSuccessEvent();
				return true;
			}

			if (MyStatus.IsDead || MyAction.IsDamageDown)
			{
				sendFailEvent();
				return true;
			}
			
			if (MyAction.IsDestroyTable || MyAction.IsDestroyWall)
			{
				sendFailEvent();
				return true;
			}

			if(MyAction.IsCutLeg)
			{
				sendFailEvent();
				return true;
			}

			// Slowの初期化
			MyAction.IsWalkSlow = false;

			float walkSlowDistance = 0.0f;
			// Modes outside this list keep a threshold of 0, so anger is set to zero only at
			// exactly zero distance.
			switch(MyThink.BattleMode)
			{
				case Em3000Think.Mode.Chapter3Battle1:
					walkSlowDistance = MyThink.BattleDirective.chapter3Battle1.DistanceWalkSlowForFast;
					break;
				case Em3000Think.Mode.Chapter3Battle1Final:
				case Em3000Think.Mode.Em8000Axe:
					walkSlowDistance = MyThink.BattleDirectiveAxe.DistanceWalkSlowForFast;
					break;
				case Em3000Think.Mode.Chapter3Battle2:
					walkSlowDistance = MyThink.BattleDirective.chapter3Battle2.DistanceWalkSlowForFast;
					break;
			}
			var distance = MathEx.distanceXZ(MyAction.SearchPos.Transform.Position, GameObject.Transform.Position);
			if (distance <= walkSlowDistance)
			{
				// 怒りゲージを0に
				MyAction.setAngerRate(0.0f);
			}
			return false;
		}

		/// <summary>
		/// 無効化時に呼ばれる関数
		/// </summary>
		protected override void terminateOwn()
		{
			// Clears the IsSearch flag that activation set.
			base.terminateOwn();

			MyAction.IsSearch = false;
		}
	}
}
