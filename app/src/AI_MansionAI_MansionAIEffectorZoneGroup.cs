/*
 * Marks zones where an enemy behaviour is affected. MansionAIEffectorZone registers itself with
 * the MansionAI singleton and collects its child MansionAIEffectorZoneGroup components. Each group
 * tracks the objects touching its colliders through its contact and separate callbacks and tests a
 * condition on the Player and Enemy tags. checkEffector asks the groups whether any of them with
 * the requested effector type currently meets its condition for a given enemy.
 */
using System.Collections.Generic;

namespace app
{
using via;
using via.attribute;
using via.physics;

namespace AI
{
/**
 * @brief	AI効果発生ゾーン（詳細実装用コンポーネント）
 */
[MenuCategoryAttribute( "Behavior/AI/" )]
public class MansionAIEffectorZoneGroup : DoomsBehavior, IColliders
{
	public enum ConditionTypeEnum
	{
		InPlayer,
		InEnemy,
		InPlayerAndEnemy
	};


	public enum EffectorTypeEnum
	{
		ForbidDespawn,
	};


	[DataMember]
	EffectorTypeEnum EffectorType = EffectorTypeEnum.ForbidDespawn;
	[DataMember]
	ConditionTypeEnum ConditionType = ConditionTypeEnum.InPlayer;

	/// <summary>
	/// Gets one entry per contact and loses one per separation, through List.Remove, and both
	/// changes run under a lock on the list itself.
	/// </summary>
	private List<GameObject>	TargetObjects	= new List<GameObject>();

	private MansionAIEffectorZone MansionAIEffectorZone = null;


	public EffectorTypeEnum effectorType { get { return this.EffectorType; } }


	/// <summary>
	/// For example, InPlayerAndEnemy needs an object tagged Player in the zone and also the given
	/// enemy in the zone. The fall-through after the switch is the player test.
	/// </summary>
	public bool checkCondition( GameObject enemyObj )
	{
		switch ( this.ConditionType )
		{
		case ConditionTypeEnum.InPlayer:
			return isPlayerInZone();
		case ConditionTypeEnum.InEnemy:
			return isEnemyInZone( enemyObj );
		case ConditionTypeEnum.InPlayerAndEnemy:
			return isPlayerInZone() && isEnemyInZone( enemyObj );
		}
		return isPlayerInZone();
	}

	public void onContact( CollisionInfo collisionInfo )
	{
		var targetObj = collisionInfo.CollidableB.GameObject;
		lock ( this.TargetObjects )
		{
			this.TargetObjects.Add( targetObj );
		}
	}
	public void onOverlapping( CollisionInfo collisionInfo )
	{
	}
	public void onSeparate( CollisionInfo collisionInfo )
	{
		var targetObj = collisionInfo.CollidableB.GameObject;
		lock ( this.TargetObjects )
		{
			this.TargetObjects.Remove( targetObj );
		}
	}

	public bool isPlayerInZone()
	{
		return this.TargetObjects.Exists( go => go.Tag == "Player" );
	}

	public bool isEnemyInZone( GameObject enemyObj )
	{
		if ( null == enemyObj ) { return false; }
		// The given object must both be present and carry the Enemy tag.
		return this.TargetObjects.Exists( go => (go.Tag == "Enemy") && (go == enemyObj) );
	}


	protected override void doAwake()
	{
		base.doAwake();

		// The group expects to be a child of the zone object; without a parent the reference stays
		// null.
		var parentObj = this.GameObject.getParentObject();
		if ( null != parentObj )
		{
			this.MansionAIEffectorZone = parentObj.getComponent<MansionAIEffectorZone>();
		}
	}
}



/**
 * @brief	AI効果発生ゾーン
 */
[BrowsableAttribute( false )]
[ZoneGroupDependComponentAttribute( "app.AI.MansionAIEffectorZoneGroup" )]
public abstract class MansionAIEffectorZone : DoomsZone
{
	private List<MansionAIEffectorZoneGroup> ZoneGroups = new List<MansionAIEffectorZoneGroup>();

	public abstract EnemyID enemyID { get; }


	/// <summary>
	/// Returns true at the first group whose type matches and whose condition holds, and false when
	/// there are no groups.
	/// </summary>
	public bool checkEffector( MansionAIEffectorZoneGroup.EffectorTypeEnum effectorType, GameObject enemyObj )
	{
		foreach ( var zoneGroup in this.ZoneGroups )
		{
			if ( zoneGroup.effectorType == effectorType && zoneGroup.checkCondition( enemyObj ) )
			{
				return true;
			}
		}
		return false;
	}


	public override void awake()
	{
		base.awake();

		SingletonBehavior<MansionAI>.Instance.addManagedEffectorZone( this );

		// Child groups are collected once, at awake.
		Util.getComponentsInChildren( this.GameObject, this.ZoneGroups );
	}

	public override void onDestroy()
	{
		base.onDestroy();

		// Unregisters only while the MansionAI instance still exists.
		if ( null != SingletonBehavior<MansionAI>.Instance )
		{
			SingletonBehavior<MansionAI>.Instance.removeManagedEffectorZone( this );
		}
	}
}



/**
 * @brief	AI効果発生ゾーン（追跡者）
 */
[BrowsableAttribute( false )]
[ZoneGroupDependComponentAttribute( "app.AI.MansionAIEffectorZoneGroup" )]
public class Em3000MansionAIEffectorZone : MansionAIEffectorZone
{
	public override EnemyID enemyID { get { return EnemyID.Em3000; } }
}



}
}
