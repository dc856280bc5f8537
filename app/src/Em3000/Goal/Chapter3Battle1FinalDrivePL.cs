/*
 * Behaviour while the player drives the car. Chapter3Battle1FinalDrivePL applies while
 * MyAction.IsDrivePL holds and installs one basic goal, gated on both deaths. That goal follows
 * the target and registers six interrupts in three pairs: move to the car and then pull the player
 * out, move to the car and then ride it, and move to the car and then provoke. The move goals
 * write GetOffCarStatus, RideCarStatus and PLDriveStatus on MyAction, and the paired goals are
 * gated by evaluators named after those states. processOwn fails on either death and succeeds once
 * IsDrivePL clears.
 */
using app.Em3000.Evaluator;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
	/// <summary>
	/// プレイヤー運転
	/// </summary>
	public class Chapter3Battle1FinalDrivePL : OrderBase
	{
        public override bool precondition()
        {
			return MyAction.IsDrivePL;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // The order reselects every frame, while the base goal below uses Permitted.
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			var sub = new Chapter3Battle1FinalDrivePLBase();
            sub.evaluation.addEvaluator(new IsDead { IsInverse = true });
            sub.evaluation.addEvaluator(new IsPLDead {IsInverse = true});
            // Inverted IsDead and IsPLDead mirror the death checks in the base goal's processOwn.
            SubGoalUpdater.addBasicGoal(sub);
        }

        protected override bool processOwn()
        {
            return true;
        }

		/// <summary>
		/// プレイヤー運転状態
		/// </summary>
		public enum PLDriveStatus
		{
			/// <summary>
			/// Of these values, only Non is assigned here, by both go-to-car goals when they start.
			/// </summary>
			Non,
			GotoCarFront,		// 運転着席位置に移動中
			ArriveCarFront,		// 運転着席位置に到着
		}
	}

	/// <summary>
	/// プレイヤーを運転させる 基礎部分
	/// </summary>
	public class Chapter3Battle1FinalDrivePLBase : Base
    {
		protected override void activateOwn()
		{
			base.activateOwn();

		    var targetObj = new AITarget();
		    targetObj.TargetObj = Context.Target;
		    
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

		    // Follow is the only basic goal. The six car interrupts are added after it in the
		    // order get-off, ride, provoke.
		    SubGoalUpdater.addBasicGoal(new Follow());
            
            // 降車させるために車へ移動
            {
                // Requires IsProvoke, IsEnemyGetPlayerOut and IsSpaceGetOffCar, with the going,
                // can-get-off and in-out checks inverted, so it is not chosen while a get-off move
                // is already under way.
                var isCommand = new Chapter3Battle1FinalGotoCarForGetOff();
                isCommand.evaluation.addEvaluator(new IsProvoke());
                isCommand.evaluation.addEvaluator(new IsDamage {IsInverse = true});
                isCommand.evaluation.addEvaluator(new IsDead {IsInverse = true});
                isCommand.evaluation.addEvaluator(new IsGotoGetOffCar { IsInverse = true });
                isCommand.evaluation.addEvaluator(new IsCanGetOffCar { IsInverse = true });
                isCommand.evaluation.addEvaluator(new IsPlayerGetInOutCar { IsInverse = true });
                isCommand.evaluation.addEvaluator(new IsEnemyGetPlayerOut());
                isCommand.evaluation.addEvaluator(new IsSpaceGetOffCar());
                SubGoalUpdater.addInterruptGoal(isCommand);

                // プレイヤーを降車させる
                {
                    // Requires IsCanGetOffCar itself, which matches the CanGetOffCar status that
                    // GotoCarForGetOff writes when it arrives.
                    var isCommandMove = new Chapter3Battle1FinalGetPlayerOff();
                    isCommandMove.evaluation.addEvaluator(new IsDead { IsInverse = true });
                    isCommandMove.evaluation.addEvaluator(new IsCanGetOffCar());
                    isCommandMove.evaluation.addEvaluator(new IsPlayerGetInOutCar { IsInverse = true });
                    isCommandMove.evaluation.addEvaluator(new IsEnemyGetPlayerOut());
                    SubGoalUpdater.addInterruptGoal(isCommandMove);
                }
            }

            // 乗るために車へ移動
            {
                // Carries the same evaluators as the get-off move except the ride-status pair,
                // with IsSpaceGetOffCar inverted. Which of the two routes qualifies therefore
                // turns on that one evaluator.
                var getCarFront = new Chapter3Battle1FinalGotoCarForRide();
                getCarFront.evaluation.addEvaluator(new IsProvoke());
                getCarFront.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                getCarFront.evaluation.addEvaluator(new IsDead { IsInverse = true });
                getCarFront.evaluation.addEvaluator(new IsGotoRideCar { IsInverse = true });
                getCarFront.evaluation.addEvaluator(new IsCanRideCar { IsInverse = true });
                getCarFront.evaluation.addEvaluator(new IsPlayerGetInOutCar { IsInverse = true });
                getCarFront.evaluation.addEvaluator(new IsEnemyGetPlayerOut());
                getCarFront.evaluation.addEvaluator(new IsSpaceGetOffCar { IsInverse = true });
                SubGoalUpdater.addInterruptGoal(getCarFront);

                // 乗る
                {
                    // Requires IsCanRideCar, which matches the CanRideCar status that
                    // GotoCarForRide writes when it arrives.
                    var isCommandMove = new Chapter3Battle1FinalRideCar();
                    isCommandMove.evaluation.addEvaluator(new IsDead { IsInverse = true });
                    isCommandMove.evaluation.addEvaluator(new IsCanRideCar());
                    isCommandMove.evaluation.addEvaluator(new IsPlayerGetInOutCar { IsInverse = true });
                    isCommandMove.evaluation.addEvaluator(new IsEnemyGetPlayerOut());
                    SubGoalUpdater.addInterruptGoal(isCommandMove);
                }
            }

            // 挑発のために車へ移動
            {
                // The provoke route requires an inverted IsEnemyGetPlayerOut, the opposite of the
                // other two routes, and IsWalk instead of IsProvoke.
                var isable = new Chapter3Battle1FinalGotoCarForProvoke();
                isable.evaluation.addEvaluator(new IsWalk());
                isable.evaluation.addEvaluator(new IsDamage {IsInverse = true});
                isable.evaluation.addEvaluator(new IsDead {IsInverse = true});
                isable.evaluation.addEvaluator(new IsGotoCarForntForProvoke{IsInverse = true});
                isable.evaluation.addEvaluator(new IsCanProvoke {IsInverse = true});
                isable.evaluation.addEvaluator(new IsEnemyGetPlayerOut { IsInverse = true });
                isable.evaluation.addEvaluator(new IsSpaceProvoke());
                SubGoalUpdater.addInterruptGoal(isable);

                // 挑発する
                {
                    // Provoke needs IsCanProvoke and IsPlayerGetInCar, and must not be taking
                    // damage.
                    var act = new Provoke();
                    act.evaluation.addEvaluator(new IsDamage { IsInverse = true });
                    act.evaluation.addEvaluator(new IsDead { IsInverse = true });
                    act.evaluation.addEvaluator(new IsCanProvoke());
                    act.evaluation.addEvaluator(new IsPlayerGetInCar());
                    act.evaluation.addEvaluator(new IsEnemyGetPlayerOut { IsInverse = true });
                    SubGoalUpdater.addInterruptGoal(act);
                }
			}


        }

		protected override bool processOwn()
		{
			// Death is checked first and returns after the fail event. Otherwise success is sent
			// once IsDrivePL clears, and the method returns true on every path.
			if (MyStatus.IsDead || MyAction.isPLDead())
			{
                sendFailEvent();
                return true;
			}

			if (!MyAction.IsDrivePL)
			{
				sendSuccessEvent();
			}
			return true;
		}
    }
}
