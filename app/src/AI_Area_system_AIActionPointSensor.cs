/*
 * Gives an AI object a periodic sight sensor for target-point beacons on objects in chosen groups.
 * AIActionPointSensor keeps two lists of ActionPointNode: candidates in _InsightList, and targets
 * in _TargetList, which holds nodes that have been sensed. Each update runs in a fixed order. It
 * drops nodes whose target or beacon is gone, then advances each candidate's in-sight and
 * out-of-sight timers from its last sight result. On each interval tick it re-checks sight and
 * finds new beacons. It then switches nodes between sensed and unsensed, expires old targets and
 * sorts the targets by distance. The query methods only read _TargetList, so they reflect the
 * state left by the last update.
 */
namespace app
{
using via;
using via.attribute;

namespace AI
{

using System.Collections.Generic;


/// <summary>
/// Base for sensors: Enable gates queries and sensing through isEnable, IsStop makes a subclass
/// update return before doing any work, and onDisableMessage drops all state through the
/// overridable clear.
/// </summary>
public abstract class AISensor : DoomsBehavior
{
	public bool IsDebugDisp = false;

	[DataMember]
	private bool _IsEnable = true;
	[DataMember]
	private bool _IsStop = false;

	public bool Enable
	{
		get { return this._IsEnable; }
		set { this._IsEnable = value; }
	}

	public bool IsStop
	{
		get { return this._IsStop; }
		set { this._IsStop = value; }
	}

	protected override void doAwake()
	{
		base.doAwake();
	}

	public virtual void clear()
	{
	}

	public virtual void changeParam( string name )
	{
	}

	protected virtual bool isEnable()
	{
		return this.Enable;
	}

	protected virtual void onDisableMessage()
	{
		this.clear();
	}
}

[MenuCategoryAttribute( "Behavior/AI/" )]
public class AIActionPointSensor : AISensor, IDrawDebugText
{
	/// <summary>
	/// Read as a GroupFlag mask when asking ObjectManager for objects to scan; the editor takes the
	/// bit names from GroupFlagName.
	/// </summary>
	[BitsValueAttribute( "GroupFlagName" )]
	[DataMember]
	private uint				GroupFlags;

	/// <summary>
	/// Sensing thresholds: SensibleDistance is compared squared (30 gives 900), SensibleTimeSec is
	/// the continuous in-sight time needed to become sensed, UnSensibleTimeSec is the out-of-sight
	/// time before a sensed node may be dropped, and TargetLifeSec is the unsensed time after which
	/// a node leaves the target list.
	/// </summary>
	[System.Serializable]
	private class Param
	{
		public AIActionPointBeacon.Type	TargetType;
		public bool IsDebugDisp = true;
		public string Name = "";
		[SliderAttribute( 0, 360 )]
		public float SensibleAngleDeg = 60.0f;
		public float SensibleDistance = 30.0f;
		public float SensibleTimeSec = 1.0f;
		public float UnSensibleTimeSec = 3.0f;
		public float TargetLifeSec = 10.0f;
	}

	/// <summary>
	/// Every node in _TargetList is the same instance taken from _InsightList, so the distance and
	/// timers updated through the insight list also apply to targets.
	/// </summary>
	private List<ActionPointNode>	_TargetList	= new List<ActionPointNode>();
	private List<ActionPointNode>	_InsightList = new List<ActionPointNode>();

	/// <summary>
	/// Period of the sight re-check and scan; the repeating timer is armed with it in doAwake.
	/// </summary>
	[DataMember]
	private float				_IntervalSec	= 0.5f;
	private TinyTimer			_IntervalTimer	= new TinyTimer();

	[DataMember]
	private Param				param			= new Param();

	[IgnoreDataMember, BrowsableAttribute( false )]
	private string[]			GroupFlagName	{ get { return System.Enum.GetNames( typeof(GroupFlag) ); } }


	public override void clear()
	{
		this._TargetList.Clear();
		this._InsightList.Clear();
	}


	/// <summary>
	/// Scans all targets of the given type and keeps a node whenever isNewerThan beats the current
	/// pick. Among sensed nodes, the one sensed for the shortest time wins (2s beats 5s). Any
	/// sensed node beats an unsensed one. Returns null when disabled or when no node matches.
	/// </summary>
	public ActionPointNode findNewestNode( AIActionPointBeacon.Type type )
	{
		if ( !this.isEnable() ) { return null; }

		ActionPointNode newestNode = null;

		this._TargetList.ForEach( (node) =>
		{
			if ( node.Beacon.type != type ) { return; }

			if ( newestNode == null || node.isNewerThan( newestNode ) )
			{
				newestNode = node;
			}
		});

		return newestNode;
	}

	/// <summary>
	/// Find returns the first match, and update sorts _TargetList by ascending DistanceSq, so this
	/// yields the nearest sensed node of the type, skipping one whose target is this sensor's own
	/// object.
	/// </summary>
	public ActionPointNode findSensedNearNode( AIActionPointBeacon.Type type )
	{
		if ( !this.isEnable() ) { return null; }

		ActionPointNode nearNode = null;

		nearNode = this._TargetList.Find( node =>
		{
			if ( node.Target == this.GameObject ) { return false; }
			if ( node.Beacon.type != type ) { return false; }
			if ( !node.IsSensed ) { return false; }
			return true;
		});

		return nearNode;
	}

	/// <summary>
	/// Eye height added to both ray ends so the line of sight is not cast from the ground.
	/// </summary>
	private static readonly vec3 DefaultOffsetPos = new vec3( 0, 1.4f, 0 );
	/// <summary>
	/// Returns true when no terrain lies between the two eye points; the beacon position, when
	/// present, replaces the target point. Angle and distance are not checked here.
	/// </summary>
	public bool checkRay( ActionPointNode node )
	{
		var tfm = this.GameObject.Transform;

		var p0 = this.GameObject.Transform.Position + DefaultOffsetPos;
		var p1 = node.Target.Transform.Position + DefaultOffsetPos;
		if ( node.Beacon != null )
		{
			p1 = node.Beacon.position;
		}

		if ( SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay( p0, p1, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false ) )
		{
			return false;
		}
		return true;
	}

	protected override void doAwake()
	{
		base.doAwake();

		this._IntervalTimer.set( this._IntervalSec, true, TinyTimer.Mode.Up );
	}

	public override void update()
	{
		base.update();

		if ( this.IsStop ) { return; }

		// Pruned even when disabled, so destroyed targets or beacons do not stay in the lists.
		this._TargetList.RemoveAll( (node) => { return node.Target == null || node.Beacon == null; } );
		this._InsightList.RemoveAll( (node) => { return node.Target == null || node.Beacon == null; } );

		if ( !this.isEnable() ) { return; }

		// Uses IsInsight from the latest interval check, so the in-sight time grows every frame
		// between checks. With a 0.5s interval and SensibleTimeSec 1.0, the node must pass the
		// checks in that second.
		this._InsightList.ForEach( (node) =>
		{
			// Refreshed every frame because checkInsight's range test and the target sort both
			// read it.
			node.DistanceSq = MathEx.distanceSq( this.GameObject, node.Target );
			if ( node.IsInsight )
			{
				if ( node.IsInsight )
				{
					node.InsightElapsedSec += Application.ElapsedSecond;
				}
				else
				{
					node.InsightElapsedSec = 0f;
				}
				node.OutsightElapsedSec = 0f;
			}
			else
			{
				node.InsightElapsedSec = 0f;
				node.OutsightElapsedSec += Application.ElapsedSecond;
			}
		} );

		// Sight re-check and discovery of new beacons run only when the repeating timer fires.
		if ( this._IntervalTimer.checkUpdate( true ) )
		{
			this._InsightList.ForEach( node =>
			{
				this.checkInsight( node, out node.IsInsight );
			} );

			var foundObjects = SingletonBehavior<ObjectManager>.Instance.findObjectList( (GroupFlag)GroupFlags, null );
			if ( foundObjects != null )
			{
				foundObjects.ForEach( (obj) =>
				{
					if ( obj != this.GameObject )
					{
						var holder = obj.getComponent<AIActionPointHolder>();
						if ( holder )
						{
							// Only TargetPoint beacons of each holder are considered; the sensor's
							// own object is skipped above.
							var holder2 = holder.findBeacons( AIActionPointBeacon.Type.TargetPoint );

							foreach ( var h in holder2 )
							{
								this.addInsight( holder.GameObject, h );
							}
						}
					}
				} );
			}
		}

		// A sensed node is dropped only after UnSensibleTimeSec out of sight and only if the ray
		// is then blocked, so a target that is behind the sensor but unobstructed stays sensed.
		this._InsightList.ForEach( node =>
		{
			if ( node.IsSensed )
			{
				if ( node.OutsightElapsedSec >= this.param.UnSensibleTimeSec )
				{
					if ( !this.checkRay( node ) )
					{
						node.IsSensed = false;
					}
				}
			}
			else
			{
				if ( node.IsInsight )
				{
					if ( node.InsightElapsedSec >= this.param.SensibleTimeSec )
					{
						node.IsSensed = true;
					}
				}
			}

			if ( node.IsSensed )
			{
				node.SensedElapsedSec += Application.ElapsedSecond;
				node.LastSensedElapsedSec = 0f;

				// isSame matches the target and beacon pair, so a node sensed again is not added
				// twice.
				if ( !this._TargetList.Exists( n => n.isSame( node ) ) )
				{
					this._TargetList.Add( node );
				}
			}
			else
			{
				node.SensedElapsedSec = 0f;
				node.LastSensedElapsedSec += Application.ElapsedSecond;
			}
		} );

		// Expired targets leave only _TargetList; the node stays a candidate and can be sensed and
		// added again.
		this._TargetList.RemoveAll( node => { return !node.IsSensed && node.LastSensedElapsedSec > this.param.TargetLifeSec; } );

		// Ascending DistanceSq order is what lets findSensedNearNode treat its first match as the
		// nearest.
		this._TargetList.Sort( (x, y)=>
		{
			if ( x.DistanceSq >= y.DistanceSq ) { return 1; }
			return -1;
		});

		if ( this.IsDebugDisp )
		{
			this.drawDebug( this.param );
		}
	}

	private void updateAfter()
	{
		this._TargetList.RemoveAll( node => { return !node.IsSensed && node.LastSensedElapsedSec > this.param.TargetLifeSec; } );
	}

	/// <summary>
	/// Sets insight and returns true only when the beacon is valid and active, lies within
	/// SensibleDistance, is inside SensibleAngleDeg around the object's Y rotation, and has no
	/// terrain on the ray. Reads node.DistanceSq, so that field must be set first.
	/// </summary>
	private bool checkInsight( ActionPointNode node, out bool insight )
	{
		insight = false;

		var beacon = node.Beacon;
		if ( beacon == null ) { return false; }
		if ( !beacon.isValid || !beacon.isActive ) { return false; }

		if ( node.DistanceSq > MathEx.sq( this.param.SensibleDistance ) ) { return false; }

		var tfm = this.GameObject.Transform;
		var p0 = this.GameObject.Transform.Position + DefaultOffsetPos;
		var rotY = this.GameObject.Transform.EulerAngle.y;
		var p1 = node.Target.Transform.Position + DefaultOffsetPos;
		if ( node.Beacon != null )
		{
			p1 = node.Beacon.position;
		}

		if ( MathEx.isFrontDeg( p0, p1, rotY, this.param.SensibleAngleDeg ) )
		{
			insight = true;
		}

		if ( !insight ) { return false; }

		if ( SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay( p0, p1, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, false ) )
		{
			insight = false;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Ignores a target and beacon pair already held in either list. A new node gets its distance
	/// and is kept only if it is in sight now; a pair out of sight is tried again on a later tick.
	/// </summary>
	private bool addInsight( GameObject holder, AIActionPointBeacon beacon )
	{
		if ( beacon == null ) { return false; }

		var target = holder;
		if ( this._TargetList.Exists( n => n.isSame( target, beacon ) ) )
		{
			return false;
		}
		if ( this._InsightList.Exists( n => n.isSame( target, beacon ) ) )
		{
			return false;
		}

		var node = new ActionPointNode() { Target = target, Beacon = beacon };
		node.DistanceSq = MathEx.distanceSq( this.GameObject, target );
		if ( !this.checkInsight( node, out node.IsInsight ) )
		{
			return true;
		}
		this._InsightList.Add( node );
		return true;
	}

	private void drawDebug( Param param )
	{
	}

	/// <summary>
	/// Shares IsDebugDisp, which also gates drawDebug in update.
	/// </summary>
	public bool forceDrawDebugText { get { return this.IsDebugDisp; } }
	public virtual void drawDebugText( ref int x, ref int y )
	{
	}
}

}
}
