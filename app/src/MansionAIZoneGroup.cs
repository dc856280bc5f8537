/*
 * Sub-zone under a MansionAIZone that tracks the objects touching its colliders through its
 * contact and separate callbacks. It answers tests for the player, by tag, or for a specific
 * object. It also exposes the MansionAIPoint components placed under it.
 */
namespace app
{
using via;
using via.attribute;
using via.physics;

namespace AI
{
	using global::System.Collections.Generic;


/**
 * @brief	AIが利用するゾーン（詳細実装用コンポーネント）
 */
[MenuCategoryAttribute( "Behavior/AI/" )]
public class MansionAIZoneGroup : DoomsBehavior, IColliders
{
	private List<MansionAIPoint>	MansionAIPoints	= new List<MansionAIPoint>();
	/// <summary>
	/// One entry per contact, removed one at a time on separation; changes are made under a lock on
	/// the list.
	/// </summary>
	private List<GameObject>		TargetObjects	= new List<GameObject>();

	private MansionAIZone MansionAIZone = null;


	public IEnumerable<MansionAIPoint> Points { get { return this.MansionAIPoints; } }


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

	public bool isInZone( GameObject obj )
	{
		if ( null == obj ) { return false; }
		return this.TargetObjects.Exists( go => go == obj );
	}


	protected override void doAwake()
	{
		base.doAwake();

		var parentObj = this.GameObject.getParentObject();
		if ( null != parentObj )
		{
			this.MansionAIZone = parentObj.getComponent<MansionAIZone>();
		}
		// Points are gathered once, at awake, from the group's children.
		Util.getComponentsInChildren( this.GameObject, this.MansionAIPoints );
	}
}
}
}
