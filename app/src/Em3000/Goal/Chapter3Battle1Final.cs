/*
 * Sets up the final battle with two basic goals. The first is a finishing move gated by
 * IsFinishMove. The second is Chapter3Battle1FinalBase, gated by the same evaluator inverted and
 * by the owner and player both being alive. Chapter3Battle1FinalBase makes Follow its only basic
 * goal and registers a long chain of interrupt goals. Their evaluators test walk and damage state,
 * equipment, facing, distance bands to the target, and the car flow with the player. Its
 * processOwn reports failure on either death. It also raises AngerRate when a count-up timer fires
 * after enough accumulated time, and an attack or grapple restarts that timer. The nested enums
 * hold stage values that goals store in MyAction.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Goal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	//----------------------------------------------
	//! @brief Dave 最終戦
	public class Chapter3Battle1Final : Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			// These settings apply to this goal's own updater; the battle child below switches its
			// cycle to Permitted.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// とどめ
			FinishMove fm = new FinishMove();
			// FinishMove takes IsFinishMove plainly and the battle goal takes it inverted, so at
			// most one of the two passes that test.
			fm.evaluation.addEvaluator( new IsFinishMove() );
			SubGoalUpdater.addBasicGoal( fm );

			// 戦闘
			Chapter3Battle1FinalBase fb = new Chapter3Battle1FinalBase();
			fb.evaluation.addEvaluator( new IsFinishMove(){ IsInverse = true } );
			fb.evaluation.addEvaluator( new IsDead(){ IsInverse = true } );
			fb.evaluation.addEvaluator( new IsPLDead(){ IsInverse = true } );
			SubGoalUpdater.addBasicGoal( fb );
		}

		protected override bool processOwn()
		{
			return true;
		}

		public enum Message
		{
			Non = 0,
			AppearEnd,
		}

		/// <summary>
		/// Stages of going to and riding the car; Non = 0 is the starting value, as in
		/// GetOffCarStatus below.
		/// </summary>
		public enum RideCarStatus
		{
			Non = 0,
			GotoRideCar,
			CanRideCar,
			RideCarEnd,
		}

		public enum GetOffCarStatus
		{
			Non = 0,
			GotoGetOffCar,
			CanGetOffCar,
			GetOffCarEnd,
		}

		/// <summary>
		/// Chapter3Battle1FinalGotoCarForDriving writes Goto on activation and CanGetInto on
		/// arrival. Its zero value is named None, not Non as in the sibling enums.
		/// </summary>
		public enum DriveCarStatus
		{
			None = 0,
			Goto,
			CanGetInto,
			End,
		}
	}

	//----------------------------------------------
	//! @brief Dave 最終戦１
	public class Chapter3Battle1FinalBase : Base
	{
		/// <summary>
		/// Counts up while the owner does not attack. processOwn adds anger each time it fires and
		/// restarts it on any attack or grapple.
		/// </summary>
		TinyTimer _TimerAnger = new TinyTimer();
		
		protected override void activateOwn()
		{
			base.activateOwn();
			
			AITarget tg = new AITarget();
			// tg wraps Context.Target and is shared by every Front, Back, InRange and OutRange
			// evaluator below, so all of them measure against the same target.
			tg.TargetObj = Context.Target;
			
			// If AngerParam is null, the timer is left unset.
			if( Context.AngerParam != null )
			{
				// 怒り値の設定
				// 攻撃しなかった時間を設定
				_TimerAnger.set( Context.AngerParam.NotAttackPerSec, false, TinyTimer.Mode.Up );
			}
			
			// 下位ゴール選択モード
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// 下位ゴール設定モード
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
			
			// 追跡
			Follow f;
			f = new Follow();
			// Follow is the only basic goal; every other goal in this method is added as an
			// interrupt.
			SubGoalUpdater.addBasicGoal( f );

			//----- 割り込み 怒っている -----

			// シチュエーションによる割り込み
				// 車が必要で車に行かない
				Chapter3Battle1FinalForceGetIntoCar fgic = new Chapter3Battle1FinalForceGetIntoCar();
				// Needs IsForceGetIntoCar to pass while IsPlayerGetInCar, IsNeedGotoCarForDriving,
				// IsCanGetIntoCar and IsGotoGetOffCar all fail, since those four are inverted.
				fgic.evaluation.addEvaluator( new IsForceGetIntoCar() );
				fgic.evaluation.addEvaluator( new IsPlayerGetInCar(){ IsInverse = true } );
				fgic.evaluation.addEvaluator( new IsNeedGotoCarForDriving(){ IsInverse = true } );
				fgic.evaluation.addEvaluator( new IsCanGetIntoCar(){ IsInverse = true } );
				fgic.evaluation.addEvaluator( new IsGotoGetOffCar(){ IsInverse = true } );
				SubGoalUpdater.addInterruptGoal( fgic );
			
			//----- 割り込み 無視 -----
			
			// 休息
			Rest r;
			r = new Rest();
			// This Rest needs IsPlayerGetInCar and IsEquip to pass, with IsDamage and
			// IsEnemyGetPlayerOut failing; the later rat Rest uses a different gate.
			r.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
			r.evaluation.addEvaluator( new IsPlayerGetInCar() );
			r.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
			r.evaluation.addEvaluator( new IsEquip() );
			SubGoalUpdater.addInterruptGoal( r );
				
				//----- 割り込み 休んで余裕がある -----
				
				// 車に行く 乗り込み
				Chapter3Battle1FinalGotoCarForGetOff gcfgo = new Chapter3Battle1FinalGotoCarForGetOff();
				// gcfgo and gcfr below share IsWalk, inverted IsDamage, inverted
				// IsPlayerGetInOutCar and plain IsEnemyGetPlayerOut. They take IsSpaceGetOffCar
				// with opposite polarity, so at most one of them passes that test.
				gcfgo.evaluation.addEvaluator( new IsWalk() );
				gcfgo.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
				gcfgo.evaluation.addEvaluator( new IsGotoGetOffCar(){ IsInverse = true } );
				gcfgo.evaluation.addEvaluator( new IsCanGetOffCar(){ IsInverse = true } );
				gcfgo.evaluation.addEvaluator( new IsPlayerGetInOutCar(){ IsInverse = true } );
				gcfgo.evaluation.addEvaluator( new IsEnemyGetPlayerOut() );
				gcfgo.evaluation.addEvaluator( new IsSpaceGetOffCar() );
				SubGoalUpdater.addInterruptGoal( gcfgo );

					//----- 割り込み 怒って車が必要 -----

					// 車から出す
					Chapter3Battle1FinalGetPlayerOff ggo = new Chapter3Battle1FinalGetPlayerOff();
					// Pairs with gcfgo: ggo needs IsCanGetOffCar to pass, which gcfgo needs to
					// fail.
					ggo.evaluation.addEvaluator( new IsCanGetOffCar() );
					ggo.evaluation.addEvaluator( new IsPlayerGetInOutCar(){ IsInverse = true } );
					ggo.evaluation.addEvaluator( new IsEnemyGetPlayerOut() );
					SubGoalUpdater.addInterruptGoal( ggo );

						//----- 割り込み 怒って車を出した -----

						// 車に行く 運転
						Chapter3Battle1FinalGotoCarForRide gcfr = new Chapter3Battle1FinalGotoCarForRide();
						gcfr.evaluation.addEvaluator( new IsWalk() );
						gcfr.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
						gcfr.evaluation.addEvaluator( new IsGotoRideCar(){ IsInverse = true } );
						gcfr.evaluation.addEvaluator( new IsCanRideCar(){ IsInverse = true } );
						gcfr.evaluation.addEvaluator( new IsPlayerGetInOutCar(){ IsInverse = true } );
						gcfr.evaluation.addEvaluator( new IsEnemyGetPlayerOut() );
						gcfr.evaluation.addEvaluator( new IsSpaceGetOffCar(){ IsInverse = true } );
						SubGoalUpdater.addInterruptGoal( gcfr );

							//----- 割り込み 怒って車を出した近場 -----

							// 車に乗る API
							Chapter3Battle1FinalRideCar rc = new Chapter3Battle1FinalRideCar();
							// Pairs with gcfr in the same way: rc needs IsCanRideCar to pass,
							// which gcfr needs to fail.
							rc.evaluation.addEvaluator( new IsCanRideCar() );
							rc.evaluation.addEvaluator( new IsPlayerGetInOutCar(){ IsInverse = true } );
							rc.evaluation.addEvaluator( new IsEnemyGetPlayerOut() );
							SubGoalUpdater.addInterruptGoal( rc );

								//----- 割り込み 怒って車に乗る -----
								
								// 車に行く 運転
								Chapter3Battle1FinalGotoCarForDriving gcfd = new Chapter3Battle1FinalGotoCarForDriving();
								gcfd.evaluation.addEvaluator( new IsWalk() );
								gcfd.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
								gcfd.evaluation.addEvaluator( new IsNeedGotoCarForDriving() );
								gcfd.evaluation.addEvaluator( new IsCanGotoCar() );
								// The four car goals above need IsEnemyGetPlayerOut to pass. From
								// here on, every goal except gfa and cmb takes it inverted.
								gcfd.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
								SubGoalUpdater.addInterruptGoal( gcfd );
								
									//----- 割り込み 怒って近くに行く -----

									// ぐるりと回って車の乗り込み場所にくる
									Chapter3Battle1FinalTurnForGetIntoCar tfgi = new Chapter3Battle1FinalTurnForGetIntoCar();
									// tfgi and tgic both need IsCanGetIntoCar and take
									// IsBackEnemyCar with opposite polarity. The turn-around
									// qualifies while that test passes, and the get-in goal once
									// it fails.
									tfgi.evaluation.addEvaluator( new IsBackEnemyCar() );
									tfgi.evaluation.addEvaluator( new IsCanGetIntoCar() );
									tfgi.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
									SubGoalUpdater.addInterruptGoal( tfgi );

										//----- 割り込み 怒って近場で乗り込み中 -----

										// 車に乗る
										Chapter3Battle1FinalGetIntoCar tgic = new Chapter3Battle1FinalGetIntoCar();
										tgic.evaluation.addEvaluator( new IsBackEnemyCar(){ IsInverse = true } );
										tgic.evaluation.addEvaluator( new IsCanGetIntoCar() );
										tgic.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
										SubGoalUpdater.addInterruptGoal( tgic );

											//----- 割り込み 怒って車が必要 -----

											// つかみ
											GrappleFromAttack gfa = new GrappleFromAttack();
											// gfa needs only IsHitAttackToGrapple and IsEquip.
											// Knock, ActionZero, ActionShort and ActionMid take
											// IsHitAttackToGrapple inverted, so they drop out
											// whenever it passes.
											gfa.evaluation.addEvaluator( new IsHitAttackToGrapple() );
											gfa.evaluation.addEvaluator( new IsEquip() );
											SubGoalUpdater.addInterruptGoal( gfa );
												
												// コンボ攻撃
												Combo cmb = new Combo();
												cmb.evaluation.addEvaluator( new IsWalk() );
												cmb.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												cmb.evaluation.addEvaluator( new IsCombo() );
												cmb.evaluation.addEvaluator( new IsEquip() );
												SubGoalUpdater.addInterruptGoal( cmb );

												// 後ろを向く攻撃 ゼロ
												TurnAttack ta;
												ta = new TurnAttack();
												// TurnAttack uses Back(tg, 180.0f), while rat and ib
												// use Front(tg, 180.0f) with the same angle. All
												// three need IsAttackEnd to pass, whereas Knock and
												// the three range actions need it to fail.
												ta.evaluation.addEvaluator( new Back( tg, 180.0f ) );
												ta.evaluation.addEvaluator( new IsWalk() );
												ta.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												ta.evaluation.addEvaluator( new IsAttackEnd() );
												ta.evaluation.addEvaluator( new IsNeedGotoCarForDriving(){ IsInverse = true } );
												ta.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( ta );

												// 攻撃遅延中は前を向きながら待機
												Rest rat;
												rat = new Rest();
												rat.evaluation.addEvaluator( new Front( tg, 180.0f ) );
												rat.evaluation.addEvaluator( new IsWalk() );
												rat.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												// rat takes IsCombo inverted while cmb takes it
												// plainly, so the two split on that test.
												rat.evaluation.addEvaluator( new IsCombo(){ IsInverse = true } );
												rat.evaluation.addEvaluator( new IsAttackEnd() );
												rat.evaluation.addEvaluator( new IsRestDelayEnd() );
												rat.evaluation.addEvaluator( new IsEquip() );
												rat.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( rat );

												// 前を向いてゼロ空間にいる
												IdleBattle ib = new IdleBattle();
												ib.evaluation.addEvaluator( new Front( tg, 180.0f ) );
												// ib differs from rat by requiring the target within
												// DistanceZero instead of IsCombo-independent delay
												// checks; it has no IsRestDelayEnd.
												ib.evaluation.addEvaluator( new InRange( tg, MyThink.BattleDirectiveAxe.DistanceZero, true ) );
												ib.evaluation.addEvaluator( new IsWalk() );
												ib.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												ib.evaluation.addEvaluator( new IsCombo(){ IsInverse = true } );
												ib.evaluation.addEvaluator( new IsAttackEnd() );
												ib.evaluation.addEvaluator( new IsEquip() );
												ib.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( ib );

												// 物と触れているのでノブたたき
												Knock k;
												k = new Knock();
												// Knock and the zero and short range actions use
												// IsWalkStepIn rather than the IsWalk used by most
												// of the other goals.
												k.evaluation.addEvaluator( new IsWalkStepIn() );
												k.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												k.evaluation.addEvaluator( new IsHitAttackToGrapple(){ IsInverse = true } );
												k.evaluation.addEvaluator( new IsNearFrontKnockable() ); // 叩く前用
												k.evaluation.addEvaluator( new IsAttackEnd(){ IsInverse = true } );
												k.evaluation.addEvaluator( new IsEquip() );
												k.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( k );

												// ゼロ距離
												ActionZero az;
												az = new ActionZero();
												// The three range actions split by band. az needs
												// InRange DistanceZero; ashort needs InRange Short
												// and OutRange Zero; amid needs InRange Mid and
												// OutRange Short. For example, a target beyond the
												// Short limit but inside Mid fails ashort's InRange
												// and passes both of amid's range tests.
												az.evaluation.addEvaluator( new InRange( tg, MyThink.BattleDirectiveAxe.DistanceZero, true ) );
												az.evaluation.addEvaluator( new IsWalkStepIn() );
												az.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												az.evaluation.addEvaluator( new IsHitAttackToGrapple(){ IsInverse = true } );
												az.evaluation.addEvaluator( new IsObstacle() ); // 障害物に引っ掛かった
												az.evaluation.addEvaluator( new IsAttackEnd(){ IsInverse = true } );
												az.evaluation.addEvaluator( new IsEquip() );
												az.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( az );

												// ショート空間にいる
												ActionShort ashort;
												ashort = new ActionShort();
												// The facing check uses 90.0f here and in amid,
												// against 180.0f for the waiting goals above.
												ashort.evaluation.addEvaluator( new Front( tg, 90.0f ) ); // 前を向いている
												ashort.evaluation.addEvaluator( new InRange( tg, MyThink.BattleDirectiveAxe.DistanceShort, true ) );
												ashort.evaluation.addEvaluator( new OutRange( tg, MyThink.BattleDirectiveAxe.DistanceZero, true ) );
												ashort.evaluation.addEvaluator( new IsWalkStepIn() );
												ashort.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												ashort.evaluation.addEvaluator( new IsHitAttackToGrapple(){ IsInverse = true } );
												ashort.evaluation.addEvaluator( new IsObstacle() ); // 障害物に引っ掛かった
												ashort.evaluation.addEvaluator( new IsAttackEnd(){ IsInverse = true } );
												ashort.evaluation.addEvaluator( new IsEquip() );
												ashort.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( ashort );

												// ミド空間にいる
												ActionMid amid;
												amid = new ActionMid();
												amid.evaluation.addEvaluator( new Front( tg, 90.0f ) ); // 前を向いている
												amid.evaluation.addEvaluator( new InRange( tg, MyThink.BattleDirectiveAxe.DistanceMid, true ) );
												amid.evaluation.addEvaluator( new OutRange( tg, MyThink.BattleDirectiveAxe.DistanceShort, true ) );
												// Instead of IsObstacle, which az and ashort
												// require, amid needs IsTargetFront and an inverted
												// IsNearFrontKnockable.
												amid.evaluation.addEvaluator( new IsTargetFront() );
												amid.evaluation.addEvaluator( new IsWalk() );
												amid.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
												amid.evaluation.addEvaluator( new IsHitAttackToGrapple(){ IsInverse = true } );
												amid.evaluation.addEvaluator( new IsNearFrontKnockable(){ IsInverse = true } );
												amid.evaluation.addEvaluator( new IsAttackEnd(){ IsInverse = true } );
												amid.evaluation.addEvaluator( new IsEquip() );
												amid.evaluation.addEvaluator( new IsEnemyGetPlayerOut(){ IsInverse = true } );
												SubGoalUpdater.addInterruptGoal( amid );
		}

		protected override bool processOwn()
		{
			// Death is checked before the anger step, so no anger is added on the call that sends
			// failure.
			if (MyStatus.IsDead || MyAction.isPLDead() )
			{
				// 失敗通知
				sendFailEvent();
				return true;
			}
			
			// 抗議ゲージ
			if(_TimerAnger.checkUpdate(true) && MyThink.AngerParam != null )
			{
				if( MyAction.TotalElapsedForAnger >= MyThink.AngerParam.ConditionTotalTime )
				{
					MyStatus.AngerRate += Context.AngerParam.NotAttack;
				}
			}

			// The reset comes after the anger step, so an attack on the call where the timer fires
			// still lets that call's increase through.
			if( MyStatus.IsAttack || MyStatus.IsGrapple )
			{
				_TimerAnger.reset();
			}
			
			return true;
		}
	}
}
