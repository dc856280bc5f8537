/*
 * Places this object, every update, a fixed distance in front of the player, running at update
 * order 10.
 */
using static app.Weapon;
using via;
using via.attribute;
using via.physics;

namespace app
{
	[UpdateOrder(10)]
	public class Em4000PostLegPoint : DoomsUpdater
	{
		public CharacterController characterController { get; private set; }

		public GameObject player { get; private set; }

		protected override void doAwake()
		{
			base.doAwake();
			this.characterController = base.GameObject.getComponent<CharacterController>();
			this.player = null;
		}

		/// <summary>
		/// Looks the player up again each frame until one is found. The position is first snapped
		/// to the player and the character controller is warped there. It is then moved OffsetZ
		/// along the player's Z axis. The zero roll, pitch and yaw rotation leaves that axis
		/// unchanged, so with OffsetZ 7 the point sits 7 units ahead.
		/// </summary>
		protected override void doUpdate()
		{
			base.doUpdate();
			if (this.player == null)
			{
				this.player = GameManager.getPlayer();
			}
			if (this.player != null)
			{
				base.GameObject.Transform.Position = this.player.Transform.Position;
				this.characterController.warp();
				base.GameObject.Transform.Position += vector.transform(this.player.Transform.AxisZ, quaternion.makeRotationRollPitchYaw(0f, 0f, 0f)) * this.OffsetZ;
			}
		}

		[DataMember]
		[Description("プレイヤーの前方方向への距離")]
		public float OffsetZ = 7f;
	}
}
