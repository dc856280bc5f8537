/*
 * Registers an AI zone with the MansionAI singleton, collects its child MansionAIZoneGroup
 * components, and makes sure a MansionAISetController exists and is initialized with this zone's
 * enemy id and parameters. Each update records which groups contain the player and raises a
 * changed flag for that update if the set differs from the previous one. The find methods gather
 * points and set infos from the groups that contain the player at the time of the call.
 */
using System.Collections.Generic;

using app.Collision;

namespace app
{
using via;
using via.attribute;

namespace AI
{

/**
 * @brief	AIが利用するゾーン
 */
[BrowsableAttribute( false)]
[ZoneGroupDependComponentAttribute( "app.AI.MansionAIZoneGroup" )]
public class MansionAIZone : DoomsZone
{
	[DataMember]
	private MansionAIEnemyParameter Param = new MansionAIEnemyParameter();

	private List<MansionAIZoneGroup> ZoneGroups = new List<MansionAIZoneGroup>();

	private List<MansionAIZoneGroup> PlayerInZoneGroups = new List<MansionAIZoneGroup>();
	/// <summary>
	/// Reflects the groups found in the last update, not the live collider state.
	/// </summary>
	public bool isPlayerInZone { get { return 0 < this.PlayerInZoneGroups.Count; } }

	private bool IsPlayerInZoneChanged = false;
	/// <summary>
	/// True only during the update in which the player's set of groups changed.
	/// </summary>
	public bool isPlayerInZoneChanged { get { return this.IsPlayerInZoneChanged; } }

	public IEnumerable<MansionAIZoneGroup> playerInZones { get { return this.PlayerInZoneGroups; } }


	private MansionAISetController MansionAIController = null;


	public virtual EnemyID enemyID { get { return EnemyID.Em0000; } }
	public MansionAIEnemyParameter param { get { return this.Param; } }
	public IMansionAISetController controller { get { return this.MansionAIController; } }

	public void setEnableMansionAI( bool enable )
	{
		if ( null != this.MansionAIController )
		{
			this.MansionAIController.Enabled = enable;
		}
	}

	public List<MansionAIPoint> findEnablePointList()
	{
		var list = new List<MansionAIPoint>();

		foreach ( var zoneGroup in this.ZoneGroups )
		{
			if ( zoneGroup.isPlayerInZone() )
			{
				list.AddRange( zoneGroup.Points );
			}
		}

		return list;
	}

	/// <summary>
	/// Collects the set infos of every point in the groups the player is in, and is empty when the
	/// player is in none.
	/// </summary>
	public List<MansionAISetInfo> findEnableSetList()
	{
		var pointList = this.findEnablePointList();

		var list = new List<MansionAISetInfo>();
		foreach ( var point in pointList )
		{
			list.AddRange( point.setInfos );
		}

		return list;
	}

	/// <summary>
	/// Returns the first group containing obj, or null if none does; findAllInZone returns every
	/// such group.
	/// </summary>
	public MansionAIZoneGroup findInZone( GameObject obj )
	{
		return this.ZoneGroups.Find(
				zg => zg.isInZone( obj ) );
	}

	public List<MansionAIZoneGroup> findAllInZone( GameObject obj )
	{
		return this.ZoneGroups.FindAll(
				zg => zg.isInZone( obj ) );
	}


	public override void awake()
	{
		base.awake();

		SingletonBehavior<MansionAI>.Instance.addManagedZone( this );

		Util.getComponentsInChildren( this.GameObject, this.ZoneGroups );

		// Reuses an existing controller or creates one, then initializes it with the virtual
		// enemyID so that subclasses pass their own id.
		this.MansionAIController = this.GameObject.getComponent<MansionAISetController>();
		if ( null == this.MansionAIController )
		{
			this.MansionAIController = this.GameObject.createComponent<MansionAISetController>();
		}
		
		if ( null != this.MansionAIController )
		{
			this.MansionAIController.initialize( this.enemyID, this.Param );
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();

		if ( null != SingletonBehavior<MansionAI>.Instance )
		{
			SingletonBehavior<MansionAI>.Instance.removeManagedZone( this );
		}
	}

	public override void update()
	{
		base.update();

		var playerInZones = new List<MansionAIZoneGroup>();
		foreach ( var zoneGroup in this.ZoneGroups )
		{
			if ( zoneGroup.isPlayerInZone() )
			{
				playerInZones.Add( zoneGroup );
			}
		}

		// Reset before the comparison so the flag lasts a single update; the stored list is
		// replaced only after the comparison because the check compares against the previous
		// frame.
		this.IsPlayerInZoneChanged = false;
		if ( this.checkChangedPlayerInZone( playerInZones ) )
		{
			this.IsPlayerInZoneChanged = true;
		}
		this.PlayerInZoneGroups.Clear();
		this.PlayerInZoneGroups.AddRange( playerInZones );
	}

	/// <summary>
	/// Ignores order: previous [A,B] against new [B,A] is unchanged, while [A] against [B] is a
	/// change. A difference in count counts as a change at once.
	/// </summary>
	private bool checkChangedPlayerInZone( List<MansionAIZoneGroup> zoneGroups )
	{
		if ( this.PlayerInZoneGroups.Count != zoneGroups.Count ) { return true; }

		foreach ( var zoneGroup in this.PlayerInZoneGroups )
		{
			if ( !zoneGroups.Contains( zoneGroup ) ) { return true; }
		}

		return false;
	}
}

/**
 * @brief	AIが利用するゾーン（ワールブレイク）
 */
[BrowsableAttribute( false)]
[ZoneGroupDependComponentAttribute( "app.AI.MansionAIZoneGroup" )]
public class Em2000WallBreakMansionAIZone : MansionAIZone
{
	public override EnemyID enemyID { get { return EnemyID.Em2000; } }
}

/**
 * @brief	AIが利用するゾーン（追跡者）
 */
[BrowsableAttribute( false)]
[ZoneGroupDependComponentAttribute( "app.AI.MansionAIZoneGroup" )]
public class Em3000MansionAIZone : MansionAIZone
{
	public override EnemyID enemyID { get { return EnemyID.Em3000; } }
}



}
}
