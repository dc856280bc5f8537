/*
 * Publishes one sphere per particle slot to an EffectSphereHolder on the same GameObject.
 * OnInitialize finds or creates the holder, except during scene construction. OnStart takes a slot
 * list from the holder, or builds an unregistered placeholder list during construction.
 * OnUpdateParticle sets a slot when its particle spawns, updates it while drawn, and unsets it
 * otherwise. OnStop unsets every slot, and OnTerminate returns the allocation.
 */
using System.Collections.Generic;
using System.Threading;
using via;
using via.behavior;
using via.attribute;

namespace app
{
	/// <summary>
	/// 球のエフェクト
	/// </summary>
	public class EffectSphere : EffectEvent
	{
		#region フィールド
		[DataMember, Description( "球の半径" )]
		private float Radius = 0.1f;

		private EffectSphereHolder Holder;

		/// <summary>
		/// Reset to -1 in OnStart and incremented atomically on each spawn, so the spawns after a
		/// start get 0, 1, 2 and so on.
		/// </summary>
		private int SphereNo = -1;
		private List<EffectSphereHolder.SphereInfo> SphereList;
		private object AllocationKey;
		#endregion




		#region publicメソッド
		/// <summary>
		/// EffectEvent
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			if( !this.EnableParticleUpdate || this.EnableUpdate )
			{
				debug.errorLine( "EffectSphereでは、EnableUpdateのチェックを外し、EnableParticleUpdateにチェックを入れて下さい" );
			}


			if( SceneManager.CurrentScene.Construct ) { return ; } // シーン構築中でなければ

            this.Holder = base.GameObject.getComponent<EffectSphereHolder>();
            if (this.Holder == null)
            {
                this.Holder = base.GameObject.createComponent<EffectSphereHolder>();
            }
        }
		/// <summary>
		/// 開始する時の処理
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();

			if( SceneManager.CurrentScene.Construct )
			{
				// Placeholder entries with a null argument, so per-particle calls have a slot
				// without using the holder.
				this.SphereList = new List<EffectSphereHolder.SphereInfo>();

				for( var i = 0U; i < this.MaxParticleNum; ++i )
				{
					this.SphereList.Add( new EffectSphereHolder.SphereInfo( null ));
				}
			}
			else
			{
				// The returned key must be given back to freeSphereInfo in OnTerminate.
				this.AllocationKey = this.Holder.allocSphereInfo( this.MaxParticleNum, out this.SphereList );
			}

			this.SphereNo = -1;
		}

		/// <summary>
		/// フレームごとの繰り返し処理
		/// </summary>
		public override void OnUpdateParticle()
		{
			base.OnUpdateParticle();

			var sphereInfo = this.SphereList[this.ParticleIndex];

			if( this.isParticleDrawed() )
			{
				var pos = this.ParticleWorldMatrix.m3.xyz;
				// Uses the length of the matrix's first row as the scale. For example, row (2,0,0)
				// gives 2, so a Radius of 0.1 becomes 0.2.
				var scale = math.sqrt(
					this.ParticleWorldMatrix.m00 * this.ParticleWorldMatrix.m00 +
					this.ParticleWorldMatrix.m01 * this.ParticleWorldMatrix.m01 +
					this.ParticleWorldMatrix.m02 * this.ParticleWorldMatrix.m02
				);
				var curRad = this.Radius * scale;
				if( this.ParticleLifeState == LifeState.Spawned )
				{
					var offset = Interlocked.Increment( ref this.SphereNo );
					sphereInfo.set( this.EmitterPosition, pos, curRad, (uint)offset, this.LastSpawned );
				}
				else
				{
					var isTermination = (this.ParticleLifeState == LifeState.Terminated);
					sphereInfo.update( pos, curRad, isTermination );
				}
			}
			else
			{
				sphereInfo.unset();
			}
		}

		public override void OnStop()
		{
			base.OnStop();

			foreach( var sphere in this.SphereList )
			{
				sphere.unset();
			}
		}

		public override void OnTerminate()
		{
			base.OnTerminate();

			// Skips freeing when the holder is missing or already invalid.
			if( this.Holder == null || !this.Holder.Valid ) { return ; } // 破壊時にPlaybackControllerから破壊されるため有効でないならば

			if( !SceneManager.CurrentScene.Construct )
			{
				this.Holder.freeSphereInfo( this.AllocationKey );
			}
		}
		#endregion






		#region privateメソッド
		/// <summary>
		/// Only Spawned and Updated count as drawn explicitly. Any state not listed falls through
		/// to true.
		/// </summary>
		private bool isParticleDrawed()
		{
			switch( this.ParticleLifeState )
			{
			case LifeState.Unspawned: // まだ生成前
			case LifeState.Despawned: // 削除済み
			case LifeState.Terminated:// 終了済み
				return false;
			// 表示するもの
			case LifeState.Spawned: // 生成
			case LifeState.Updated: // 更新
				return true;
			}
			return true;
		}
		#endregion
	}

}
