/*
 * Asks the player to shake the camera once per start, on the first particle update past Unspawned,
 * if the player camera is within ValidDistance of the emitter. OnInitialize records whether the
 * update flags are usable. OnStart decides validity and keeps the player. OnUpdateParticle sends
 * the shake and clears the state.
 */
using via;
using via.behavior;
using via.attribute;

namespace app
{
    /// <summary>
    /// カメラ揺らしエフェクト
    /// </summary>
    public class EffectShakeCamera : EffectEvent
    {
		/// <summary>
		/// Cast directly to PlayerDefine.ExternalShakeType, so these numbers must match that type.
		/// </summary>
		private enum ShakeTypeEnum
		{
			/// <summary>
			/// 小さな揺れ
			/// </summary>
			Small	= 1,
			/// <summary>
			/// 大きな揺れ
			/// </summary>
			Large	= 2,
		}

		[DataMember, Description( "揺れの種類" )]
		private ShakeTypeEnum ShakeType = ShakeTypeEnum.Small;
		[DataMember, Description( "カメラがエフェクトからこの距離以内でないと流さない(-1は必ず流す)" )]
		private float ValidDistance = 3.0f;

		private bool IsValid;
		private bool IsConfigValid;
		private GameObject Player;

		public override void OnInitialize()
		{
			base.OnInitialize();
			// With wrong flags, IsConfigValid stays false and OnStart never enables the effect.
			this.IsValid = false;

			if( !this.EnableParticleUpdate || this.EnableUpdate )
			{
				debug.errorLine( "EffectShakeCameraでは、EnableUpdateのチェックを外し、EnableParticleUpdateにチェックを入れて下さい" );
				return ;
			}

			this.IsConfigValid = true;
			this.IsValid = true;
		}
		public override void OnStart()
		{
			base.OnStart();

			if( !this.IsConfigValid ) { return ; }
			this.IsValid = false;

			var player = GameManager.getPlayer();
			if( player == null ) { return ; }

			var playerCam = player.getComponent<PlayerCamera>();
			if( playerCam == null ) { return ; }

			// A negative distance skips the check. Otherwise squared lengths are compared, so 3
			// allows a camera up to 3 units away.
			if( this.ValidDistance >= 0.0f )
			{
				var camPos = playerCam.CameraPosition;
				if( MathEx.lengthSq( camPos - EmitterPosition ) > this.ValidDistance * this.ValidDistance ) { return ; }
			}

			this.Player = player;
			this.IsValid = true;
		}

		public override void OnUpdateParticle()
		{
			base.OnUpdateParticle();
			if( !this.IsValid ) { return ; }

			if( this.ParticleLifeState == LifeState.Unspawned ) { return ; }

			if( this.Player != null )
			{
				var order = this.Player.getComponent( typeof( IPlayerOrder ) ) as IPlayerOrder;
				if( order != null )
				{
					order.playShakeCamera( (PlayerDefine.ExternalShakeType)this.ShakeType );
				}
			}
			// Cleared after one attempt, so later particles in the same start send nothing.
			this.Player = null;
			this.IsValid = false;
		}

		public override void OnTerminate()
		{
			base.OnTerminate();
			this.Player = null;
		}
	}

}
