/*
 * Each update, places this object at a point offset from the player so that AI enemies can follow
 * it. Once the player is found, the object is moved onto the player's position and the character
 * controller is warped there. The position is then pushed out along the player's forward axis,
 * turned by angleY degrees about Y and scaled by offsetZ.
 */
namespace app.AI
{
	//-----------------------------------------------------------
	/// <summary>
	/// ザコ狼などを誘導するためのプレイヤーの位置クラス
	/// </summary>
	[via.attribute.UpdateOrder(10)]
	public class AIFollowPoint : DoomsUpdater
	{
		public via.physics.CharacterController characterController
		{
			get;
			private set;
		}
		public float					offsetZ { get; set;}
		public float					angleY { get; set; }
		public AIFollowPointManager.PriorityType priority { get; set; }
		
		public via.GameObject player
		{
			get;
			private set;
		}

		protected override void doAwake()
		{
			base.doAwake();
			this.characterController = this.GameObject.getComponent<via.physics.CharacterController>();
			this.player = null;
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			// The player is looked up every frame until the lookup returns one, and it is then
			// kept.
			if (this.player == null)
			{
				this.player = GameManager.getPlayer();
			}

			if (this.player != null)
			{
				this.GameObject.Transform.Position = this.player.Transform.Position;
				this.characterController.warp();
				// Example: with angleY 90 and offsetZ 2, the point lands 2 units along the
				// player's Z axis after it is turned a quarter turn about Y.
				this.GameObject.Transform.Position += via.vector.transform(this.player.Transform.AxisZ, via.quaternion.makeRotationRollPitchYaw(0, via.math.deg2rad(this.angleY), 0)) * offsetZ;
			}
		}
	}
}
