/*
 * Walks the owner to the car's get-in position and draws a one-time message on the way. Activation
 * sets DriveStatus to Goto, then adds MoveToTarget as the basic goal and a Knock interrupt for
 * knockable objects in front. On arrival, DriveStatus becomes CanGetInto and success is sent. Each
 * process call sets the anger rate from the owner's distance to the car.
 */
using System;
using via;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Goal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	//----------------------------------------------
	//! @brief Dave 最終 車へ行く 運転
	public class Chapter3Battle1FinalGotoCarForDriving : Base
	{
		System.Guid MessageID;
		
		public override bool precondition()
		{
			return MyAction.IsGetIntoCar;
		}
		
		protected override void activateOwn()
		{
			base.activateOwn();

			MyAction.IsWalkSlow = false;

			MyAction.DriveStatus = Chapter3Battle1Final.DriveCarStatus.Goto;
			
			//----- メッセージ -----
			
			if( !MyAction.IsMessageGotoCarEnd )
			{
				// ゲームオーバーまで経過した
				if( MyAction.isOverDamageTotal() )
				{
					MessageID = via.gui.MsgID.c31_em3050_0236;
				}
				// プレイヤーを放り投げて車に行くとき
				else if( !MyAction.IsForceGotoCarEnd )
				{
					MessageID = via.gui.MsgID.c32_em3050_6200;
				}

				// 表示
				DrawMessageParam dmp = new DrawMessageParam( Context.GameObject, null );
				MyAction.MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage( MessageID, dmp, true );

				MyAction.IsMessageGotoCarEnd = true;
			}

			// 運転席まで行く 
			if( MyAction.CarEnemyGetIntoPos != null )
			{
				Target = MyAction.CarEnemyGetIntoPos;
			}
			
			// 目標位置に移動
			MoveToTarget mtt;
			mtt = new MoveToTarget();
			mtt.target = Target;
			mtt.startupWaitForNav = true;
			mtt.endDistance = 1.0f;
			mtt.SuccessHandler += () =>
			{
				MyAction.DriveStatus = Chapter3Battle1Final.DriveCarStatus.CanGetInto;
				// 成功通知
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal( mtt );
			
			// 拳チェック
			Knock k;
			k = new Knock();
			k.evaluation.addEvaluator( new IsWalkStepIn() );
			k.evaluation.addEvaluator( new IsDamage(){ IsInverse = true } );
			k.evaluation.addEvaluator( new IsDead(){ IsInverse = true } );
			k.evaluation.addEvaluator( new IsNearFrontKnockable() ); // 叩く前用
			SubGoalUpdater.addInterruptGoal( k );
		}
		
		protected override bool processOwn()
		{
			// The rate is recomputed on every call: 0.0f while the car is within DistanceMid,
			// otherwise 100.0f.
			if( MyAction.DistanceEMCar <= MyThink.BattleDirectiveAxe.DistanceMid )
			{
				MyAction.setAngerRate( 0.0f );
			}
			else
			{
				MyAction.setAngerRate( 100.0f );
			}
			
			return true;
		}
		
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
