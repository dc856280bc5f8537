/*
 * Gives the Em4000 corpse a copy of its blade. When the living body is handed over, a blade prefab
 * is spawned at the corpse and parented to it. When the body is adjusted, that copy takes the pose
 * of the living body's blade, joint by joint.
 */
using static app.Weapon;
using via;
using via.attribute;

namespace app
{
	public class Em4000DeadbodyController : EnemyDeadbodyController
	{
		[DataMember]
		[Description("ブレード死体切り替え対象")]
		private Prefab DeadBodyBladePrefab;

		private bool hasBlade;

		private GameObject bladeObject;

		/// <summary>
		/// The blade is spawned only when the living body used its blade, the prefab is valid and
		/// the right arm was not lost. Otherwise bladeObject stays null and adjustBody leaves the
		/// blade alone.
		/// </summary>
		public override void setLivingBody(GameObject body)
		{
			base.setLivingBody(body);
			Em4000ActionController em4000ActionController = body.getComponent<Em4000ActionController>();
			if (em4000ActionController != null)
			{
				this.hasBlade = em4000ActionController.battleCondition.isUseBlade;
				if (this.hasBlade && this.DeadBodyBladePrefab.Valid && !em4000ActionController.battleCondition.isLostRightArm)
				{
					this.bladeObject = this.DeadBodyBladePrefab.instantiate(base.GameObject.Transform.Position, base.GameObject.Transform.Rotation);
					if (this.bladeObject != null)
					{
						Util.connectParent(base.GameObject, this.bladeObject, false);
					}
				}
			}
		}

		/// <summary>
		/// Joints are matched by index, so the corpse blade must have at least as many joints as
		/// the living blade, in the same order. Once the joints are copied, the blade root takes
		/// the living blade's local scale.
		/// </summary>
		protected override void adjustBody()
		{
			base.adjustBody();
			Em4000BladeController componentInGameObjectOrChildren = Util.getComponentInGameObjectOrChildren<Em4000BladeController>(this.livingbody);
			if (componentInGameObjectOrChildren != null && this.bladeObject != null)
			{
				int jointIndex = 0;
				foreach (Joint joint in componentInGameObjectOrChildren.GameObject.Transform.Joints)
				{
					Joint bladeJoint = this.bladeObject.Transform.Joints[jointIndex];
					bladeJoint.LocalPosition = joint.LocalPosition;
					bladeJoint.LocalRotation = joint.LocalRotation;
					bladeJoint.LocalScale = joint.LocalScale;
					jointIndex++;
				}
				this.bladeObject.Transform.LocalScale = componentInGameObjectOrChildren.GameObject.Transform.LocalScale;
			}
		}
	}
}
