/*
 * Provides the conditions the Em8000 evaluator tests, each as a small class whose condition()
 * returns one bool. ConditionBase.setup caches the owner's status, think, action controller and
 * damage controller, and the conditions read those cached references, so setup has to run before
 * any condition is checked. Most subclasses just return one flag from the action controller's
 * Em8000ActionStatus. The others take their thresholds, targets or lists in a constructor and
 * compare them with live data. Several return false when a needed object is null.
 */
using app.Em3000.Evaluator;
using System;
using System.Collections.Generic;
using via;
using via.physics;
using app.Em3000;

namespace app.Em8000.Evaluator
{
	/// <summary>
	/// Makes the Em3000 SpecifiedThinkState available in this namespace; both constructors pass
	/// their single state or array of states straight to the base.
	/// </summary>
	public class SpecifiedThinkState : app.Em3000.Evaluator.SpecifiedThinkState
	{
		public SpecifiedThinkState( app.Em3000.ThinkState state) : base(state){}
		public SpecifiedThinkState( app.Em3000.ThinkState[] states) : base(states){}
	}

	
	/// <summary>
	/// Common base for every condition below; it adds PlayerStatus to the inherited Em3000 base.
	/// </summary>
	public class ConditionBase : app.Em3000.Evaluator.ConditionBase
	{
		/// <summary>
		/// Components and the player status are fetched once at setup. Later conditions use these
		/// cached references.
		/// </summary>
		public override void setup()
		{
			base.setup();
			MyStatus	= Util.getCharacterStatus<IEm3000Status>( Context.GameObject );
			MyThink		= Context.GameObject.getComponent<Em3000Think>();
			MyAction	= Context.GameObject.getComponent<Em3000ActionController>();
			MyDamage	= Context.GameObject.getComponent<DamageController>();
			// The player status is taken from the player present at setup time.
			PlayerStatus	= Util.getCharacterStatus<IPlayerStatus>( GameManager.getPlayer() );
		}

		/// <summary>
		/// Remains null until setup runs, and also when no player status is found at that point.
		/// </summary>
		protected IPlayerStatus	PlayerStatus;
	}


	
	/// <summary>
	/// This class and the flag conditions that follow return one Em8000ActionStatus flag unchanged;
	/// they depend on setup having found the action controller.
	/// </summary>
	public class IsWalk : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsWalkAction;
		}
	}
	
	public class IsStepIn : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsStepInAction;
		}
	}
	
	public class IsOpenDoor : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsOpenDoorAction;
		}
	}
	
	public class IsAttack : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsAttackAction;
		}
	}
	
	public class IsDamage : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsDamage;
		}
	}
	
	public class IsInClimbArea : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsInClimbArea;
		}
	}
	
	public class IsInDescendArea : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsInDescendArea;
		}
	}
	
	public class IsClimb : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsClimbAction;
		}
	}
	
	public class IsDescend : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsDescendAction;
		}
	}
	
	public class IsDead : ConditionBase
	{
		protected override bool		condition()
		{
			// True both while the death action plays and after death is confirmed.
			return MyAction.Em8000ActionStatus.IsDeadAction || MyAction.Em8000ActionStatus.IsDead;
		}
	}

	/// <summary>
	/// Compares heights only; the x and z distance to the target plays no part.
	/// </summary>
	public class IsSameHeight : ConditionBase
	{
		/// <summary>
		/// Null when built from a position, which selects the fixed-position branch in condition().
		/// </summary>
		private GameObject MyTargetObj;
		private float	MyThreashould = 0.1f;
		/// <summary>
		/// Stays at zero when built from a target object, and is only read if that object is null.
		/// </summary>
		private vec3	MyTargetPos	= vec3.Zero;

		/// <summary>
		/// When a target object is given it takes priority, and its current height is read on every
		/// check.
		/// </summary>
		public IsSameHeight( GameObject target, float threashould = 0.1f)
		{
			MyTargetObj	= target;
			MyThreashould	= threashould;
		}

		/// <summary>
		/// A fixed position is used only when no target object is set.
		/// </summary>
		public IsSameHeight( vec3 targetPos, float threashould = 0.1f)
		{
			MyTargetPos	= targetPos;
			MyThreashould	= threashould;
		}


		protected override bool		condition()
		{
			if ( null == MyTargetObj ) {
				// The test is strict. For example, with a threshold of 0.1, a height difference of
				// 0.05 passes and 0.1 fails.
				return MyThreashould > via.math.abs( MyTargetPos.y - Context.GameObject.Transform.Position.y );
			} else {
				// The target's height is read again on every check, so a moving target is
				// followed.
				return MyThreashould > via.math.abs( MyTargetObj.Transform.Position.y - Context.GameObject.Transform.Position.y );
			}
		}
	}
	
	public class IsHealthUnderThreashould: ConditionBase
	{
		private float MyThreashould;

		/// <summary>
		/// The threshold is compared with DamageController.health. With 30, the check holds at
		/// health 29 but not at 30.
		/// </summary>
		public IsHealthUnderThreashould(float threashould){ MyThreashould = threashould; }

		protected override bool		condition()
		{
			// Both cached components must exist. If either is missing, an error is logged and the
			// result is false, even though only MyDamage affects the result.
			if ( null == MyThink )
			{
				via.debug.errorLine( "MyThink is null !!" );
				return false;
			}
			else if( null == MyDamage )
			{
				via.debug.errorLine( "MyHealth is null !!" );
				return false;
			}

			// Strict comparison: health equal to the threshold does not count as under it.
			return MyThreashould > MyDamage.health;
		}
	}
	
	public class IsMove : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsMove;
		}
	}
	
	public class IsDownAttackAble : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsDownAttackAble;
		}
	}
	
	public class IsAttackAble : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsAttackAble;
		}		
	}
	
	public class IsPlayerInRoom : ConditionBase
	{
		protected override bool		condition()
		{
			// Without an action status the player is treated as not in the room.
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsPlayerInRoom;
		}
	}
	
	public class IsTargetPlayer : ConditionBase
	{
		protected override bool		condition()
		{
			// With no ObjectManager there is no player to compare against, so the result is false.
			if ( SingletonBehavior<ObjectManager>.Instance == null ) { return false; }

			// True only when the current think target is the very player object.
			return ( MyThink.Target == SingletonBehavior<ObjectManager>.Instance.getPlayer() );
		}
	}
	
	public class IsCanFinishMove : ConditionBase
	{
		protected override bool		condition()
		{
			// Read from the action controller itself rather than from Em8000ActionStatus.
			return MyAction.IsFinishMove;
		}
	}
	
	public class IsKneeDownAction : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsKneeDownAction;
		}
	}
	
	public class IsKneeDownAttackAble : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.Em8000ActionStatus.IsKneeDownAttackAble;
		}
	}
	
	public class IsComboAble : ConditionBase
	{
		protected override bool		condition()
		{
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsComboAble;
		}
	}

	public class IsGrappleAble : ConditionBase
	{
		protected override bool		condition()
		{
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsGrappleAble;
		}
	}

	public class IsAttackHitedToPlayer : ConditionBase
	{
		protected override bool		condition()
		{
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsAttackHitToPlayer;
		}
	}
	
	public class IsAttackGuarded : ConditionBase
	{
		protected override bool		condition()
		{
			return MyAction.IsAttackGuard;
		}
	}
	
	public class IsPlayerDead : ConditionBase
	{
		protected override bool		condition()
		{
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsPlayerDead;
		}
	}

	public class IsPlayerEquip : ConditionBase
	{
		List<WeaponID>	WeaponIDList;

		public IsPlayerEquip( List<WeaponID> weaponIDList )
		{
			WeaponIDList	= weaponIDList;
		}

		protected override bool		condition()
		{
			// A list that was never given cannot match any weapon.
			if ( WeaponIDList == null ) { return false; }
			if ( SingletonBehavior<ObjectManager>.Instance == null ) { return false; }

			// For example, with a list of two weapon IDs, the check holds only if the right hand's
			// weapon is one of them; the left hand is never looked at.
			GameObject		objPlayer			= SingletonBehavior<ObjectManager>.Instance.getPlayer();
			EquipManager	playerEquip			= objPlayer.getComponent<EquipManager>();

			// Only the right-hand weapon is checked against the list.
			return WeaponIDList.Contains( playerEquip.getEquipWeaponId( CharacterDefine.Hand.Right ) );
		}
	}

	public class IsCheckAttackActionParameter : ConditionBase
	{
		Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType					MyType;

		/// <summary>
		/// The type chooses which attack action's parameter unit is looked up on each check.
		/// </summary>
		public IsCheckAttackActionParameter( Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType  type )
		{
			MyType			= type;
		}

		protected override bool		condition()
		{
			// MyThink is fetched here again if setup left it null.
			if ( MyThink == null ) { MyThink = Context.GameObject.getComponent<Em3000Think>() ; }
			// Without a battle directive there are no scissors attack parameters to test against.
			if ( MyThink.Em8000BattleDirective == null ) { return false; }

			// The unit for MyType is taken from the scissors battle's attack action parameters
			// every time, so changes to the directive take effect on the next check.
			Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase			actionParameter	= MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit( MyType );
			if ( actionParameter == null ) { return false; }
			// An empty parameter list never matches.
			if ( actionParameter.ParameterList.Count == 0 ) { return false; }

			if ( MyStatus == null ) { return false; }
			if ( MyThink.Em8000BattleDirective.BattleScissors.AngerParameter == null ) { return false; }

			// The target's status is required, so a target that is not a player fails.
			IPlayerStatus		playerStatus	= Util.getCharacterStatus<IPlayerStatus>( MyThink.Target );
			if ( playerStatus == null ) { return false; }

			// Any single matching parameter is enough to return true.
			foreach ( Em8000BattleDirective.ScissorsBattleParameter.ActionParameterUnitBase.ParameterBase param in actionParameter.ParameterList ) {
				// Each parameter is tested against the target's player status, the owner's status
				// and the scissors anger parameter.
				if ( param.IsMatch( playerStatus, MyStatus, MyThink.Em8000BattleDirective.BattleScissors.AngerParameter ) ) {
					return true;
				}
			}

			return false;
		}
	}

	public class IsLastAttackExistIn : ConditionBase
	{
		private List<Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType>	TypeList;

		public IsLastAttackExistIn( List<Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType>  typeList )
		{
			TypeList	= typeList;
		}

		protected override bool		condition()
		{
			// A null type list never matches.
			if ( TypeList == null ) { return false; }

			if ( MyAction.Em8000ActionStatus == null ) { return false; }
			// Before any attack has set a parameter unit, there is no last attack type and the
			// result is false.
			if ( MyAction.Em8000ActionStatus.AttackParameterUnit == null ) { return false; }

			// Compares only the type of the most recent attack parameter unit.
			return TypeList.Contains( MyAction.Em8000ActionStatus.AttackParameterUnit.Type );
		}

	}

	public class IsCoreActive : ConditionBase
	{
		protected override bool		condition()
		{
			// An owner without a core counts as having an inactive core.
			if ( MyAction.Em8010Core == null ) { return false; }

			return MyAction.Em8010Core.IsActive;
		}
	}

	public class IsBreakAblePlatform : ConditionBase
	{
		protected override bool		condition()
		{
			if ( null == MyAction.Em8000ActionStatus ) { return false; }

			return MyAction.Em8000ActionStatus.IsBreakAblePlatform;
		}
	}
	
	public class IsScissorsEngineStop : ConditionBase
	{
		protected override bool		condition()
		{
			// Without a scissors weapon the engine is not treated as stopped.
			if ( MyAction.WpScissors == null ) { return false; }

			return MyAction.WpScissors.IsEngineStop;
		}
	}
}
