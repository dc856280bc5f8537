/*
 * Prepares the scene on start and then slows the player near an enemy. Start disables the
 * compartment settings of four named objects while keeping them drawn. It also turns off the
 * colliders of the jail door chain lock and caches the player, its order interface and the Em2000
 * object.
 */
using via;
namespace app
{
	public class c01e00_test :via.Behavior
	{
		public override void awake ()
		{
		}

		public override void start ()
		{
			foreach(string name in stNames)
			{
				GameObject go =via.SceneManager.MainScene.findGameObject(name);
				if (go!=null)
				{
					EnvCompartmentSetting setting = go.getComponent<EnvCompartmentSetting>();
					if (setting!=null)
					{
						setting.Enabled = false;
						go.DrawSelf=true;
					}
				}
			}
			GameObject jailDoor = via.SceneManager.MainScene.findGameObject("sm0157_JailDoor01A_ChainLock");
			if (jailDoor!=null)
			{
				via.physics.Colliders col = Util.getComponentInChildren<via.physics.Colliders>(jailDoor);
				col.Enabled=false;
			}
			PlayerObj = GameManager.getPlayer();
			if (PlayerObj != null)
			{
				PlOrder = Util.getCharacterOrder<PlayerOrder>(PlayerObj);
			}
			NpcObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em2000), null);
		}

		public override void update ()
		{
			// The enemy may appear after start, so it is looked up again until found.
			if (NpcObj == null)
			{
				NpcObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em2000), null);
			}
			// PlayerObj needs no check of its own, because PlOrder is only set once PlayerObj was
			// found.
			if (PlOrder == null || NpcObj == null)
			{
				return;
			}
			vec3 lenvec = NpcObj.Transform.Position - PlayerObj.Transform.Position;
			float len = MathEx.length(lenvec);
			if (len>5.0f)
			{
				PlOrder.setWalkSpeedRate(1.0f);
			}
			else
			{
				// Walk speed scales with distance inside 5 units. For example, 2.5 units gives a
				// rate of 0.5, and exactly 5 gives 1.0, the same as the rate used beyond that.
				PlOrder.setWalkSpeedRate(len/5.0f);
			}
		}

		IPlayerOrder PlOrder;
		GameObject  PlayerObj;
		GameObject NpcObj;
		string[] stNames = {"c01_B1f","c01_B1g","c01_B1h","c01_B1i"};
	}
}
