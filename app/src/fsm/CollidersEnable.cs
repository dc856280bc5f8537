/*
 * Enables or disables Colliders on a target object and optionally on its descendants, and can
 * switch RigidBody physics to match. GameObjSet is updated with the owner object when
 * IsOwnerObjSet is set, or with null otherwise. The action ends only after at least one Colliders
 * component was found; otherwise the attempt repeats on each update.
 */
using via;
using via.attribute;
using via.fsm;
using via.havok;
using via.physics;

namespace app.fsm
{
	[DisplayName("appFsm.CollidersEnable")]
	[FsmDisplayName("CollidersEnable IsEnable={IsEnable} IndexNo={IndexNo} WithChildren={WithChildren}")]
	public class CollidersEnable : Action
	{
		[DataMember]
		[Description("対象オブジェクトにオーナーを使う")]
		private bool IsOwnerObjSet = true;

		[DataMember]
		[Description("対象オブジェクト")]
		private ObjectSet GameObjSet = new ObjectSet();

		[DataMember]
		[Description("対象のIndex指定(-1で全て)")]
		private int IndexNo = -1;

		[Description("有効/無効")]
		[DataMember]
		private bool IsEnable = true;

		[DataMember]
		[Description("子供も対象にする")]
		private bool WithChildren;

		[DataMember]
		[Description("Havokアタリも同期させる")]
		private bool WithRigidBody = true;

		public override void start(ActionArg arg)
		{
			base.start(arg);
			coreAction(arg);
		}

		public override void update(ActionArg arg)
		{
			if (!arg.DoneAction)
			{
				coreAction(arg);
			}
		}

		private void coreAction(ActionArg arg)
		{
			if (!GameObjSet.update(IsOwnerObjSet ? FsmUtil.getOwnerObject(arg) : null))
			{
				return;
			}
			bool hasColliders = false;
			Colliders component = GameObjSet.obj.getComponent<Colliders>();
			if ((Component)(object)component != null)
			{
				// -1 switches the whole component. Any other index switches one collider. An index
				// past the count changes nothing but still counts as found, so with IndexNo 3 and
				// two colliders the action ends without toggling anything.
				if (IndexNo == -1)
				{
					component.Enabled = IsEnable;
				}
				else if (IndexNo < (long)(ulong)component.getCollidersCount() && component.getCollider((uint)IndexNo) != null)
				{
					component.getCollider((uint)IndexNo).Enabled = IsEnable;
				}
				// The object's own RigidBody is synced only when the object has its own Colliders.
				if (WithRigidBody)
				{
					RigidBody targetRigidBody = GameObjSet.obj.getComponent<RigidBody>();
					if ((Component)(object)targetRigidBody != null)
					{
						targetRigidBody.PhysicsActive = IsEnable;
					}
				}
				hasColliders = true;
			}
			// Children are searched whether or not the object itself has Colliders.
			if (WithChildren)
			{
				Colliders[] componentsInChildren = Util.getComponentsInChildren<Colliders>(GameObjSet.obj);
				if (componentsInChildren != null && componentsInChildren.Length != 0)
				{
					Colliders[] childColliders = componentsInChildren;
					foreach (Colliders colliders in childColliders)
					{
						colliders.Enabled = IsEnable;
					}
					hasColliders = true;
				}
				// Child rigid bodies are switched but do not count toward ending the action.
				if (WithRigidBody)
				{
					RigidBody[] rigidBodiesInChildren = Util.getComponentsInChildren<RigidBody>(GameObjSet.obj);
					if (rigidBodiesInChildren != null && rigidBodiesInChildren.Length != 0)
					{
						RigidBody[] childRigidBodies = rigidBodiesInChildren;
						foreach (RigidBody rigidBody in childRigidBodies)
						{
							rigidBody.PhysicsActive = IsEnable;
						}
					}
				}
			}
			if (hasColliders)
			{
				arg.notifyActionEnd();
			}
		}
	}
}
