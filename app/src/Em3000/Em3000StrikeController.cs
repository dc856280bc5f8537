/*
 * Adds Em3000 bookkeeping to enemy strike handling. A hit on the player feeds the grapple
 * component, totals player damage, raises the anger gauge and sets Em8000 hit flags. A separate
 * test decides whether a hit becomes a grapple or finishing move, from battle mode, target health,
 * distance and guard. Unmanaged hits wake fixed rigid bodies on the objects struck.
 */
using System.Collections.Generic;
using System;
using via;
using via.attribute;
using via.timeline;
using via.navigation;
using app.Collision;

namespace app.Em3000
{
	[MenuCategory( "Behavior/Enemy/Em3000/" )]
	public class Em3000StrikeController : EnemyStrikeController
	{
		protected Em3000Think MyThink = null;
		protected IEm3000Status MyStatus = null;
		protected Em3000Grapple Grapple = null;
		protected Em3000ActionController MyAction;
		private IPlayerStatus PlayerStatus;

		protected override bool isNeedSatisfyBothHeight
		{
			get
			{
				// Em8000Scissors 時は腰高さ不要
				if ( MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors ) {
					return false;
				}
				return base.isNeedSatisfyBothHeight;
			}
		}

		protected override void doAwake()
		{
			base.doAwake();

			this.MyThink = this.GameObject.getComponent<Em3000Think>();
			this.MyStatus = Util.getCharacterStatus<IEm3000Status>( this.GameObject );
			this.Grapple = this.GameObject.getComponent<Em3000Grapple>();
			this.MyAction = this.GameObject.getComponent<Em3000ActionController>();
		}

		protected override void doStrikePlayer( StrikeController.StrikeRecord record )
		{
			base.doStrikePlayer( record );

			var strikeInfo = record.StrikeInfo;

			this.Grapple.addStrikeInfo( strikeInfo );
			// Player damage is totaled only after the battle has started.
			if ( MyAction.IsBattleStart ) {
				MyAction.DamageTotalPL += strikeInfo.AttackUserData.Damage;
			}

			if ( MyThink.AngerParam != null ) {
				// Scissors mode takes its scores from the action controller, other modes from
				// AngerParam. Example: Attack 10 and MissAttack 4 add 6. Nothing is added when
				// AngerParam is null, and the AngerRate setter clamps the sum.
				float angerScore = ( MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors ) ? MyAction.getEm8000AngerScoreAttack() - MyAction.getEm8000AngerScoreMiss() : MyThink.AngerParam.Attack - MyThink.AngerParam.MissAttack;
				MyStatus.AngerRate += angerScore;
			}

			// The retired mode only logs an error. The three Em8000 modes record a player hit,
			// clear the corpse-bag hit and flag leg-cut hits.
			switch ( MyThink.BattleMode ) {
				case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
					via.debug.errorLine( "[" + this.ToString() + "]Old ThinkMode Seted !!" );
					break;
				case Em3000Think.Mode.Em8000Hand:
				case Em3000Think.Mode.Em8000Axe:
				case Em3000Think.Mode.Em8000Scissors:
					MyAction.Em8000ActionStatus.IsAttackHitToPlayer = true;
					MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag = false;

					if ( MyAction.Em8000ActionStatus.AttackParameterUnit != null && MyAction.Em8000ActionStatus.AttackParameterUnit.Type == Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_LegCut_Scissors ) {
						MyAction.Em8000ActionStatus.IsHitLegCutAttack = true;
					}
					break;
			}
		}

		protected override void doStrikeUnManagedByList( List<HitController.StrikeInfo> infos )
		{
			base.doStrikeUnManagedByList( infos );

			foreach ( var info in infos ) {
				activateRigidBodyIfNeeded( info.DamageGameObject );
			}
		}

		protected override bool isTransitionToGrapple( StrikeController.StrikeRecord record )
		{
			GameObject targetGo = record.DamageObject;
			// Reset on each call, so the guard flag reflects only the latest hit.
			MyAction.IsAttackGuard = false;

			if ( targetGo != null && targetGo.Tag != "Player" ) {
				return false;
			}

			if ( MyStatus.IsGrapple == true ) {
				return false;
			}

			switch ( MyThink.BattleMode ) {
				default:
					// On a lethal hit, a grapple attack always grapples. A normal attack becomes a
					// finishing move only within the mode's DistanceZero on the XZ plane; unlisted
					// modes use 1. Example: DistanceZero 2.5 at distance 2.0 sets IsFinishMove and
					// returns true, while at 3.0 it returns false.
					if ( record.DamagedHealth.health <= 0 ) {
						if ( MyAction.IsAttackToGrapple == false ) {
							float finishDistance = 1;

							switch ( MyThink.BattleMode ) {
								case Em3000Think.Mode.Chapter3Battle1:
									finishDistance = MyThink.BattleDirective.chapter3Battle1.DistanceZero;
									break;
								case Em3000Think.Mode.Chapter3Battle1Final:
								case Em3000Think.Mode.Em8000Axe:
									finishDistance = MyThink.BattleDirectiveAxe.DistanceZero;
									break;
								case Em3000Think.Mode.Chapter3Battle2:
									finishDistance = MyThink.BattleDirective.chapter3Battle2.DistanceZero;
									break;
							}
							float len = MathEx.distanceXZ( this.GameObject, targetGo );
							if ( len <= finishDistance ) {
								MyAction.IsFinishMove = true;
							} else {
								return false;
							}
						} else {
							MyAction.IsHitAttackToGrapple = true;
						}
						return true;
					}

					this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>( targetGo );
					// A guarding player blocks the grapple unless IsClimax is set. Anything not
					// grappled below falls through to the base decision.
					if ( this.PlayerStatus.isGuard == true && MyAction.IsClimax == false ) {
						MyAction.IsAttackGuard = true;
						return false;
					}

					if ( MyAction.IsAttackToGrapple == true && MyAction.IsNonHPAttack == false ) {
						MyAction.IsHitAttackToGrapple = true;
						return true;
					}
					break;
				// Scissors never consults the base class. The answer is IsGrappleAble, and a guard
				// only sets IsAttackGuard without blocking.
				case Em3000Think.Mode.Em8000Scissors:
					MyAction.Em8000ActionStatus.IsAttackHitToPlayer = true;

					if ( MyAction.Em8000ActionStatus.AttackParameterUnit != null && MyAction.Em8000ActionStatus.AttackParameterUnit.Type == Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_LegCut_Scissors ) {
						MyAction.Em8000ActionStatus.IsHitLegCutAttack = true;
					}

					this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>( targetGo );
					if ( this.PlayerStatus.isGuard == true ) {
						MyAction.IsAttackGuard = true;
					}

					return MyAction.Em8000ActionStatus.IsGrappleAble;
			}

			return base.isTransitionToGrapple( record );
		}

		protected override void doAcceptGrapple( StrikeController.StrikeRecord record )
		{
			base.doAcceptGrapple( record );
		}

		void activateRigidBodyIfNeeded( GameObject go )
		{
			var activator = go.getComponent<FixedRigidBodyActivator>();
			if ( activator != null ) {
				activator.activate();
			}
		}
	}
}
