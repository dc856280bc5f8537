/*
 * Leaves one blood, scar, water or foam mark per event start. The mark is emitted from OnStart
 * when EnableUpdate is set, otherwise from the first particle update past Unspawned. emitRecord
 * maps RecordType to a record type and builds an oriented box from the world matrix with a random
 * roll and XY scale. It then looks up the order by ID and type and branches three ways. Stamps are
 * painted on StampControllers of nearby players and enemies. Foam goes to the player's foam
 * creator. A ray cast places a volume decal on whatever it hits.
 */
using System;
using System.Collections.Generic;
using via;
using via.behavior;
using via.attribute;
using app;
using app.Collision;

namespace app
{
	/// <summary>
	/// 足跡、血、水たまりなどのエフェクトの生成系
	/// </summary>
	public class EffectRecord : EffectEvent
	{
		#region フィールド
		/// <summary>
		/// Combined with the mapped RecordType to look up the order; if no match exists, an error
		/// is logged and nothing is emitted.
		/// </summary>
		[DataMember]
		private uint ID;
		[DataMember, Description( "OBBの設定" )]
		private vec3 Extent = new vec3( 0.1f, 1f, 0.1f );
		/// <summary>
		/// xyそれぞれのランダムスケーリング幅
		/// </summary>
		[DataMember, Description( "XY方向のランダムスケーリング幅(テクスチャがスケーリングする)" )]
		private via.Range ScaleXY = new via.Range( 1.0f, 0.0f );
		/// <summary>
		/// 履歴の種類
		/// </summary>
		[DataMember, Description( "履歴の種類。0で血、1で傷跡、2で水、3で泡" )]
		[NumberEdit( 0, 3 )]
		private uint RecordType;
		/// <summary>
		/// オーダーの種類
		/// </summary>
		[DataMember, Description( "使用するオーダーの種類。(新仕様)0でStamp、1でDecal。(旧仕様)0でAttacker、1でVictim、2でDecal" )]
		[NumberEdit( 0, 2 )]
		private uint OrderType;
		/// <summary>
		/// デカールの場合、地面の下をどこまで探すか
		/// </summary>
		[DataMember, NumberEdit( "F", 0.1f, -double.MaxValue, double.MaxValue ), Description( "デカールの場合、地面を探す距離" )]
		private float DecalSearchTerrainDistance = 1.5f;
		/// <summary>
		/// ランダムで回転する度合い
		/// </summary>
		[DataMember, Description( "回転に何度の幅でランダム性を持たせるか(0～180度)" )]
		[NumberEdit( "F", 1, 0, 180 )]
		private float RandomRollRange;


		/// <summary>
		/// Reused by each ray cast in instantiateDecal. The hit position and object are read right
		/// after the cast.
		/// </summary>
		private CollisionSystem.HitResult TempHitResult = new CollisionSystem.HitResult();
		/// <summary>
		/// Cleared only in OnStart; stamp appends every controller it finds on the nearby objects.
		/// </summary>
		private List<StampController> StampControllers = new List<StampController>();
		/// <summary>
		/// Shared query; stamp overwrites its Attributes and Match before every search.
		/// </summary>
		private QueryInfo Query = new QueryInfo( ObjectLabel.Attribute.EmAppear );

		private bool IsFinished = false;

		/// <summary>
		/// Each read draws a new random value and scales x and z by it, leaving y unchanged.
		/// emitRecord reads it once, so the stamp box and the decal share one size.
		/// </summary>
		private vec3 scaledExtent
		{
			get
			{
				vec3 ret = Extent;
				var rand = random.genF32();
				var randScale = ScaleXY.calcRange( rand );
				ret.x = ret.x * randScale;
				ret.z = ret.z * randScale;
				return ret;
			}
		}
		#endregion


#region publicメソッド
		public override void OnStart()
		{
			base.OnStart();

			this.StampControllers.Clear();
			this.IsFinished = false;

			// With EnableUpdate set, the mark is emitted immediately. Otherwise OnUpdateParticle
			// emits it.
			if( this.EnableUpdate )
			{
				this.emitRecord();
			}
		}
		/// <summary>
		/// フレームごとの繰り返し処理
		/// </summary>
		public override void OnUpdateParticle()
		{
			// When EnableUpdate is set, per-particle emission is refused, because OnStart already
			// emitted.
			if( this.EnableUpdate )
			{
				debug.errorLine( "EffectRecord では EnableUpdate と EnableParticleUpdate を両方有効にしないで下さい。" );
				return ;
			}

			// IsFinished, reset only in OnStart, limits emission to once per start.
			if( this.IsFinished ) { return ; }
			if( this.ParticleLifeState == LifeState.Unspawned ) { return; }

			this.emitRecord();
		}
		#endregion



		#region privateメソッド
		private void emitRecord()
		{
			// Set first, so that early exits (scene construction, disabled records, missing order)
			// also count as done.
			this.IsFinished = true;

			// 履歴の種類を分別
			RecordOrderContainer.Type recordType = RecordOrderContainer.Type.Blood;
			// Any RecordType other than 1, 2 or 3 stays Blood.
			if( this.RecordType == 1 ) { recordType = RecordOrderContainer.Type.Scar; }
			if( this.RecordType == 2 ) { recordType = RecordOrderContainer.Type.Water; }
			if( this.RecordType == 3 ) { recordType = RecordOrderContainer.Type.Foam; }

			// OBBに渡す向きを計算
			var targetMat = this.WorldMatrix;
			// The box faces the matrix Z axis. decalDeg is the angle of the matrix Y axis within
			// the XY frame derived from that direction.
			var decalDir = MathEx.getAxisZ( targetMat );
			var decalDir2D = vec3.Zero;
			var decalRight2D = vec3.Zero;
			MathEx.getDirectionXY(
				decalDir,
				out decalDir2D,
				out decalRight2D
			);
			var normal = MathEx.normalize( MathEx.getAxisY( targetMat ) );
			var decalDir2DDotN = vector.dot( decalDir2D, normal );
			var decalRight2DDotN = vector.dot( decalRight2D, normal );
			// OBBに適応するY軸（上方向）とタイルの回転角
			var decalDeg = math.atan2( decalDir2DDotN, decalRight2DDotN );
			// Turns a random value into a signed factor. For example, 0.75 gives 0.5, so a
			// RandomRollRange of 40 adds 20 degrees before normalizing.
			var randomForRoll = (random.genF32() * 2f) - 1f;
			var randomRollRange = this.RandomRollRange * randomForRoll;
			decalDeg = MathEx.normalizeRad( decalDeg + math.deg2rad( randomRollRange ) );
			// OBB（縦はマージンを付ける）
			var enableExtent = this.scaledExtent;
			var obb = MathEx.createObbFromDirection(
				enableExtent,
				decalDir,
				this.EmitterPosition,
				decalDeg
			);

			// OrderType 1 means decal and any other value means stamp; both debug draws have empty
			// bodies.
			if( this.OrderType == 1 )
			{
				// デカール
				this.debugDrawDecal( decalDir );
			}
			else
			{
				// スタンプ
				this.debugDrawStamp( obb, decalDir, decalDeg );
			}

			// シーン構築中は処理しない
			if( SceneManager.CurrentScene.Construct ) { return; }
			// 無効な時の処理
			if( EffectSingleton<EffectManager>.Instance.isDisableRecord ) { return; }

			var order = RecordOrderContainer.getOrder(
				this.ID,
				recordType
			);
			if( order == null )
			{
				debug.errorLine(
					"EffectRecord:指定された ID ＆ RecordType のデータが見つかりませんでした。 ID:{0} RecordType:{1} OrderType:{2}",
					this.ID,
					this.RecordType,
					this.OrderType
				);
				return;
			}

			// Values other than 0 and 1 end here without emitting, after the lookup.
			switch( this.OrderType )
			{
			case 0:
				// スタンプ
				// Attackerの値が入っているかどうかを見る
				if( order.isUseStamp )
				{
					// Foam stamps go only to the player's foam creator, not to stamp controllers.
					if( recordType == RecordOrderContainer.Type.Foam )
					{
						this.stampFoam( order.Stamp, obb, decalDir, decalDeg );
					}
					else
					{
						this.stamp( order.Stamp, obb, decalDir, decalDeg );
					}
				}
				else
				{
					debug.errorLine(
						"EffectRecord:指定された ID ＆ RecordType のデータに Attacker のデータがありません ID:{0} RecordType:{1} OrderType:{2}",
						this.ID,
						this.RecordType,
						this.OrderType
					);
				}
				break;
			case 1:
				// デカール
				// Decalのデータがあるかどうか見る
				if( order.isUseDecal )
				{
					this.instantiateDecal(
						order.Decal,
						enableExtent,
						decalDir,
						decalDeg
					);
				}
				else
				{
					debug.errorLine(
						"EffectRecord:指定された ID ＆ RecordType のデータに Decal のデータがありません ID:{0} RecordType:{1} OrderType:{2}",
						this.ID,
						this.RecordType,
						this.OrderType
					);
				}
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Casts from the emitter along the box direction up to DecalSearchTerrainDistance. On a
		/// miss there is no decal. RecordType 3 maps to the Blood decal type here.
		/// </summary>
		private void instantiateDecal(
			RecordSystem.DecalOrder decal,
			vec3 extent,
			vec3 obbDirection,
			float rad
		)
		{
			// 原点から対象空間までの距離
			if( !SingletonBehavior<CollisionSystem>.Instance.castRay(
			        this.EmitterPosition, 
					obbDirection, 
					this.DecalSearchTerrainDistance, 
					ref this.TempHitResult,
			        CollisionSystem.Filter.EffectCheckBullet, 
					isBackface: false ) )
			{
				return ;
			}

			var type = VolumeDecalContainer.Type.Blood;
			if( this.RecordType == 1 ) { type = VolumeDecalContainer.Type.Scar; }
			if( this.RecordType == 2 ) { type = VolumeDecalContainer.Type.Water; }
			
			// デカール用のOBBを作成
			var decalObb = MathEx.createObbFromDirection(
				extent,
				obbDirection,
				this.TempHitResult.Position,
				rad
			);

			// デカールを生成
			int? decalIdx = VolumeDecalContainer.getIndex(
				decal.uniqueId,
				type
			);
			if( decalIdx != null )
			{
				var inst = VolumeDecalContainer.instantiate(
					type,
					decalObb,
					obbDirection,
					decalIdx.Value
				);
				// Parenting to the hit object makes the decal follow it.
				inst.Transform.Parent = this.TempHitResult.GameObject.Transform;
			}
		}
		private void stamp(
			RecordSystem.StampOrder stampOrder,
			OBB obb,
			vec3 obbDirection,
			float rad
		)
		{
			var types = GroupFlag.Player | GroupFlag.Enemy;
			this.Query.Attributes = null;
			this.Query.Match = ( go ) =>
			{
				// 25 is 5 squared, so only objects within 5 units of the emitter match.
				return  MathEx.lengthSq( go.Transform.Position - this.EmitterPosition ) <= 25.0f;
			};
			var objList = SingletonBehavior<ObjectManager>.Instance.findObjectList( types, this.Query );
			foreach( var go in objList )
			{
				Util.getComponentsInGameObjectOrChildren<StampController>( go, this.StampControllers );
			}

			StampController.Type stampType = StampController.Type.Blood;
			if( this.RecordType == 1 ) { stampType = StampController.Type.Scar; }
			if( this.RecordType == 2 ) { stampType = StampController.Type.Water; }

			foreach( var sc in this.StampControllers )
			{
				sc.paintStamp(
					stampType,
					this.EmitterPosition,
					obbDirection,
					stampOrder,
					obb,
					rad
				);
			}
		}
		/// <summary>
		/// Does nothing when there is no player or the player has no PlayerWaterFoamCreator.
		/// </summary>
		private void stampFoam(
			RecordSystem.StampOrder stampOrder,
			OBB obb,
			vec3 obbDirection,
			float rad
		)
		{
			var player = GameManager.getPlayer();
			if( player == null ) { return ; }
			var playerFoamCreator = player.getComponent<PlayerWaterFoamCreator>();
			if( playerFoamCreator == null ) { return ; }
			playerFoamCreator.createFoam(
				this.EmitterPosition,
				obbDirection,
				stampOrder,
				obb,
				rad
			);
		}
		private void debugDrawDecal( vec3 obbDirection )
		{
		}
		private void debugDrawStamp( OBB obb, vec3 obbDirection, float rad )
		{
		}
		#endregion
	}

}
