/*
 * Pushes the held weapon back out of geometry by turning the hands. update finds which weapon is
 * held, right hand first, and caches joints on it named by that weapon's row of probe offsets.
 * When active, lateUpdate casts a ray from the character to each probe point and adds the largest
 * angle between a probe and its hit, measured about the chest's X axis, to RotateRad. It then
 * turns the right-hand IK target about that axis and pulls it back by PushDist; with IsBothHand
 * the left hand keeps its offset to the right. Without contact RotateRad eases back toward zero at
 * a speed that grows each frame up to a cap.
 */
using via;
using via.attribute;

namespace app
{
public class PushbackWeapon : DoomsBehavior
{
	private EquipManager EquipManager;
	private via.Joint JointChest;

	private IK2Bone IKHandR;
	private IK2Bone IKHandL;

	public	bool			IsActive = false;
	public	bool			IsBothHand = false;
	public	bool			IsDebugDraw = false;

	[IgnoreDataMember()]
	public	float			RangeDeg = 10.0f;
	[NumberEdit( "F", 0.01f, 0.0, 1.0 )]
	public	float			PushDist;
	[IgnoreDataMember()]
	public	float			DampInc = 180.0f;
	[IgnoreDataMember()]
	public	float			DampLim = 80.0f;
	
	/// <summary>
	/// One probe point: a weapon joint found by name plus a local offset; Joint is filled in by
	/// update.
	/// </summary>
	public class CheckOffset
	{
		public via.Joint		Joint;
		public string			JointName = "root";
		public via.vec3			OffsetPos = vec3.Zero;
	}

	/// <summary>
	/// Rows are selected by TableIndex, one per weapon. The CheckOffset objects are shared state,
	/// since update writes their Joint fields every frame.
	/// </summary>
	private CheckOffset[][]	OffsetTable = new CheckOffset[][]
	{
		//Shovel
		new CheckOffset[]
		{
			new CheckOffset()
			{
				JointName = "root",
				OffsetPos = new vec3( 0.00f, 0.1f, 0.65f ),
			},
		},
		//Roller
		new CheckOffset[]
		{
			new CheckOffset()
			{
				JointName = "_01",
				OffsetPos = new vec3( -0.3f, 0.0f, 0.05f ),
			},
			new CheckOffset()
			{
				JointName = "_01",
				OffsetPos = new vec3( 0.3f, 0.0f, 0.05f ),
			},
		},
		//ChainSaw
		new CheckOffset[]
		{
			new CheckOffset()
			{
				JointName = "_200",
				OffsetPos = new vec3( 0.00f, 0.0f, 0.00f ),
			},
			new CheckOffset()
			{
				JointName = "_202",
				OffsetPos = new vec3( 0.00f, 0.0f, 0.00f ),
			},
		},
		//Scissors
		new CheckOffset[]
		{
			new CheckOffset()
			{
				JointName = "root",
				OffsetPos = new vec3( -0.06f, 0.0f, 0.56f ),
			},
		},
		//Lantern
		new CheckOffset[]
		{
			new CheckOffset()
			{
				JointName = "Lantern_Chain1",
				OffsetPos = new vec3( 0.00f, 0.0f, 0.30f ),
			},
		},
	};

	/// <summary>
	/// Lasts across frames; the switch in update has no default, so a held weapon it does not list
	/// keeps the previous row.
	/// </summary>
	private int				TableIndex = 0;

	/// <summary>
	/// RotateRad is the accumulated push angle; Damp is the current return speed, reset to zero by
	/// any ray hit.
	/// </summary>
	private float			RotateRad = 0.0f;
	private float			Damp = 0.0f;


	protected override void doAwake()
	{

	}

	protected override void doStart()
	{
		EquipManager = GameObject.getComponent<EquipManager>();

		JointChest = GameObject.Transform.getJointByHash( HumanJoint.Hash.Chest );
		
		IKHandR = Util.getComponentInChildren<IK2Bone>( GameObject, "IKHandR" );
		IKHandL = Util.getComponentInChildren<IK2Bone>( GameObject, "IKHandL" );
	}

	public override void update()
	{
		//武器をもっているか
		WeaponID	rightID	= WeaponID.Hand;
		Weapon		weapon	= null;
		// The left hand is checked only when the right holds nothing; with both empty, weapon
		// stays null and the joints are cleared.
		if( EquipManager.equipWeaponIdRight != WeaponID.Hand )
		{
			rightID = EquipManager.equipWeaponIdRight;
			weapon	= EquipManager.equipWeaponRight;
		}
		else if( EquipManager.equipWeaponIdLeft != WeaponID.Hand )
		{
			rightID = EquipManager.equipWeaponIdLeft;
			weapon	= EquipManager.equipWeaponLeft;
		}

		//武器に生えているジョイントを取っておく
		if( weapon != null )
		{
			switch( rightID )
			{
				// The index order here matches the row comments in OffsetTable, so any edit
				// must keep both in step.
				case WeaponID.Shovel		: TableIndex = 0;	break;
				case WeaponID.Roller		: TableIndex = 1;	break;
				case WeaponID.Scissors		: TableIndex = 3;	break;
				case WeaponID.ChainSaw		: TableIndex = 2;	break;
				case WeaponID.Lantern		: TableIndex = 4;	break;
			}

			for( int i=0; i<OffsetTable[ TableIndex ].Length; i++ )
			{
				CheckOffset check = OffsetTable[ TableIndex ][ i ];

				via.Joint joint = weapon.GameObject.Transform.getJointByName( check.JointName );
				// A joint not found on the weapon leaves the entry's previously cached joint in
				// place.
				if( joint != null ){ check.Joint = joint; }
			}
		}
		else
		{
			// With no weapon, clearing the joints makes lateUpdate skip every probe in this row.
			foreach( CheckOffset check in OffsetTable[ TableIndex ] ){ check.Joint = null; }
		}
	}

	public override void lateUpdate()
	{
		if( OffsetTable[ TableIndex ].Length <= 0 ){ return; }
		
		via.mat4	handR0 = IKHandR.Joint2.WorldMatrix;
		via.mat4	handL0 = IKHandL.Joint2.WorldMatrix;
		
		// rootMat is placed at the right hand and built from world up and the chest's X axis;
		// rootForward, its Z axis, is the direction PushDist pulls back along.
		via.vec3	centerPos	= MathEx.getPosition( handR0 );
		via.vec3	chestDir	= MathEx.normalize( MathEx.getAxisX( JointChest.WorldMatrix ) );
		via.mat4	rootMat		= MathEx.makeMatrixYX( via.vec3.AxisY, chestDir, centerPos );
		via.vec3	rootForward	= MathEx.getAxisZ( rootMat );
		
		via.mat4	rotMat		= via.mat4.Identity;
		via.mat4	handR1		= handR0;
		// Last frame's rotation is applied to the probes, so the rays test where the weapon sits
		// after the push already applied.
		if( via.math.fabsf( RotateRad ) > 0.01f )
		{
			//手のMatrixだけ回転(= 武器当たり判定ジョイントが武器中心を回転とする)
			rotMat	= MathEx.makeMatrixAxisAnglePosition( chestDir, RotateRad, centerPos );
			handR1	= handR0 * rotMat;
		}
		
		//接触フラグ
		bool	isContact	= false;
		
		//回転角度
		float	rotateDeg	= 0.0f;
		if( IsActive )
		{
			for( int i=0; i<OffsetTable[ TableIndex ].Length; i++ )
			{
				CheckOffset check = OffsetTable[ TableIndex ][ i ];
				
				// check.Joint is cached by update; an entry without a cached joint is skipped.
				if( check.Joint == null ){ continue; }
				via.vec3	sightModelPos	= MathEx.multiply( check.Joint.WorldMatrix, check.OffsetPos );
				
				vec3	originPos	= GameObject.Transform.Position;
				via.vec3	sightWorldPos	= MathEx.multiply( rotMat, sightModelPos );
				vec3	castPos		= sightWorldPos;
				
				//キャラの足下から
				originPos.y	= castPos.y;
				
				bool			isRayCast	= false;
				Collision.CollisionSystem.HitResult	hitResult	= new Collision.CollisionSystem.HitResult();
				if( Collision.CollisionSystem.Instance.castRay( 
					originPos, castPos, ref hitResult, Collision.CollisionSystem.Filter.EffectCheckDefault, false ) )
				{
					castPos		= hitResult.Position;
					isRayCast	= true;
				}
				
				//レイが当たっていた場合
				if( isRayCast )
				{
					via.mat4	invRootMat	= MathEx.inverse( rootMat );
					via.vec3	localSight	= MathEx.multiply( invRootMat, sightWorldPos );
					via.vec3	localCast	= MathEx.multiply( invRootMat, castPos );
					// Zeroing x projects both points onto the plane normal to the chest axis, so
					// the angle measures only turning about that axis.
					localSight.x	= 0.0f;
					localCast.x		= 0.0f;
					float	angle	= MathEx.angle( localSight, localCast, via.vec3.AxisX );
					
					//一番大きい角度を取っておく
					if( via.math.fabsf( angle ) >= via.math.fabsf( rotateDeg ) )
					{	
						rotateDeg	= angle;	
					}
					
					//接触フラグを立てる
					isContact	= true;
					
					// A hit restarts the return speed from zero, so the weapon eases back slowly
					// once contact ends.
					Damp	= 0.0f;
				}
			}
			
			RotateRad += rotateDeg;
		}
		
		// The 0.01 threshold skips the IK work when there is nearly no rotation.
		if( via.math.fabsf( RotateRad ) > 0.01f )
		{
			via.mat4	targetMat	= via.mat4.Identity;
			// Records the left hand relative to the right before rotating, so the left hand keeps
			// its grip.
			if( IsBothHand ){ targetMat = handL0 * MathEx.inverse( handR0 ); }
			
			rotMat	= MathEx.makeMatrixAxisAnglePosition( chestDir, rotateDeg, centerPos );
			
			handR1	*= rotMat;
			
			vec3	handRPos	= MathEx.getPosition( handR1 ) - rootForward * PushDist;
			Quaternion	handRRot	= MathEx.getRotation( handR1 );
			
			IKHandR.Target.Position = handRPos;
			IKHandR.Target.Rotation = handRRot;

			IKHandR.calc();
			// After calc, the end joint's rotation is set straight to the target rotation.
			IKHandR.Joint2.Rotation = IKHandR.Target.Rotation;
			
			if( IsBothHand )
			{
				via.mat4	handL2	= targetMat * handR1;
				
				IKHandL.Target.Position = MathEx.getPosition( handL2 );
				IKHandL.Target.Rotation = MathEx.getRotation( handL2 );
				
				IKHandL.calc();
				IKHandL.Joint2.Rotation = IKHandL.Target.Rotation;
			}
		}

		if( isContact == false )
		{
			// Beyond ±RangeDeg the angle moves toward zero by Damp times the frame time; inside it
			// shrinks 10% per frame. With RangeDeg 10, maxRad is about 0.1745, and a RotateRad of
			// 0.05 becomes 0.045.
			float	maxRad = via.math.deg2rad( RangeDeg );

			if 		( RotateRad >=  maxRad ){ RotateRad -= Damp * via.Application.ElapsedSecond; }
			else if ( RotateRad <= -maxRad ){ RotateRad += Damp * via.Application.ElapsedSecond; }
			else									{ RotateRad *= 0.9f; }

			// At 60 fps with DampInc 180, Damp grows by about 0.052 rad/s per frame.
			Damp += via.math.deg2rad( DampInc ) * via.Application.ElapsedSecond;
			
			if( Damp > via.math.deg2rad( DampLim ) ){ Damp = via.math.deg2rad( DampLim ); }
		}
	}
}

} // namespace app
