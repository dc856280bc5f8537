/*
 * Pushes the player with a force field for as long as the action runs. Each update finds the
 * player's IPlayerOrder and the origin object if they aren't cached yet, then sends a force-field
 * request from the origin's position with a speed from the Velocity range and the two attenuation
 * distances. end clears the cached order, so the next run looks the player up again.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm{
	[DisplayName("appFsm.PlayerForceFieldRequest")]
	public class PlayerForceFieldRequest : via.fsm.Action{
		private IPlayerOrder PlayerOrder;

		[DataMember]
		[DisplayName("力場の発生源への参照")]
		private GameObjectRef OriginObjectRef;

		private GameObject OriginObject;

		[DataMember]
		[DisplayName("速度（メートル/秒）")]
		private via.Range Velocity = via.Range.Zero;

		[DataMember]
		[DisplayName("減衰開始距離（メートル）")]
		private float AttenuationStart;

		[DataMember]
		[DisplayName("減衰終了距離（メートル）")]
		private float AttenuationEnd;

		public override void start( ActionArg arg ) {

		}

		public override void update( ActionArg arg ) {
			if ( this.PlayerOrder == null ) {
				GameObject player = null;
				if ( ObjectManager.Instance != null ) {
					player = ObjectManager.Instance.getPlayer();
				}

				if ( player != null ) {
					this.PlayerOrder = Util.getCharacterOrder<IPlayerOrder>( player );
				}
			}

			if ( this.PlayerOrder != null ) {
				// The origin is cached once found and, unlike PlayerOrder, isn't cleared in end.
				if ( this.OriginObject == null ) {
					this.OriginObject = OriginObjectRef.Target;
				}

				if ( this.OriginObject != null ) {
					// A new random value is drawn every update, so the requested speed can differ
					// from frame to frame within Velocity.
					this.PlayerOrder.requestForceField(
						this.OriginObject.Transform.Position,
						this.Velocity.calcRange( via.random.genF32() ),
						this.AttenuationStart,
						this.AttenuationEnd
						);
				}
			}
		}

		public override void end( ActionArg arg ) {
			this.PlayerOrder = null;
		}
	}
}
