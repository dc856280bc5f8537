/*
 * Runs a bomb that can be attached to a target. `activate` pins it to a Transform, a Joint or a
 * fixed world pose, and it then waits until the owner's Detonate command or a qualifying hit makes
 * it explode. `doAwake` gathers the sibling components, attaches a flash timeline and then calls
 * `deactivate`, so the bomb stays idle until one of the public `activate` overloads runs. Each
 * frame, `doUpdate` advances a small Wait/Explosion/Sleep state machine and `doLateUpdate`
 * re-follows the target. Once the state reaches Sleep, `doLateUpdate` calls `deactivate`, which
 * clears every target reference and unregisters all collider request sets.
 */
using via;
using via.attribute;
using via.physics;
using app.Collision;
using app.Command;

namespace app
{
	[MenuCategory("Behavior/Weapons")]
	public class Bomb : DoomsUpdater
	{
		/// <summary>
		/// Wait polls every update, Explosion lasts exactly one update, and Sleep makes the next
		/// `doLateUpdate` call `deactivate`.
		/// </summary>
		private enum UpdateRno
		{
			Wait,
			Explosion,
			Sleep
		}

		/// <summary>
		/// Chooses how `updateTransform` turns `LocalPosition` and `LocalRotation` into the world
		/// pose.
		/// </summary>
		private enum ParentType
		{
		    None,
		    Transform,
		    Joint
		}

		private class TimelineIndex
		{
		    /// <summary>
		    /// The same index is kicked in `activate` and stopped in `deactivate`.
		    /// </summary>
		    public const int Flash = 0;
		}

		[DataMember]
		[Description("爆発までの時間（秒）")]
		private float WaitSec = 5.0f;

		private const string ExplosionCToEnemyName = "ExplosionCToEnemy";
		private const string ExplosionToEnemyName = "ExplosionToEnemy";

		private const string ExplosionCToPlayerName = "ExplosionCToPlayer";
		private const string ExplosionToPlayerName = "ExplosionToPlayer";

		private const string DamageName = "Damage";
		
		/// <summary>
		/// Looked up on the bomb's own GameObject in `gatherComponents` and nulled in
		/// `releaseComponents`; every use checks for null, so a missing component only skips that
		/// step.
		/// </summary>
		private RequestSetCollider RequestSetCollider;

		private HitController HitController;

		private WwiseContainerApp WwiseContainer;

		[DataMember]
		[Description("タイムラインコンテナのプレハブ")]
		private Prefab TimeLineContainerPrefab;

		private TimeLineContainer TimeLineContainer;

		/// <summary>
		/// Reset to zero by both `activate` and `deactivate`, and grown by
		/// `Application.ElapsedSecond` on each update.
		/// </summary>
		private float ElapsedTimer;

		/// <summary>
		/// Starting in Sleep keeps the bomb inert until `activate` switches it to Wait.
		/// </summary>
		private UpdateRno Rno = UpdateRno.Sleep;

		/// <summary>
		/// Used as an offset in the target's space, or directly as the world pose when the parent
		/// type is None.
		/// </summary>
		private vec3 LocalPosition = vec3.Zero;

		private Quaternion LocalRotation = Quaternion.Identity;

		/// <summary>
		/// True only when the attach target's GameObject has the Enemy tag; it decides both
		/// `EnemyStatus` and which hits count in `checkExplosion`.
		/// </summary>
		private bool IsTargetEnemy;

		private IEnemyStatus EnemyStatus;

		private ParentType TargetParentType;

		private Transform TargetTransform;

		private Joint TargetJoint;

		/// <summary>
		/// Taken from the owner on each activation so `checkExplosion` can poll the owner's
		/// Detonate command.
		/// </summary>
		private CommandUpdater CommandUpdater;

		public bool isActive { get; private set; }

		protected override void doAwake()
		{
			base.doAwake();
			
			gatherComponents();
			
			// GameObjectからタイムラインの取得
			if (TimeLineContainerPrefab != null
				&& TimeLineContainerPrefab.Valid)
			{
				// The timeline is spawned at the bomb's current position and parented to the bomb
				// without keeping its world transform.
				GameObject timeLineGameObject = TimeLineContainerPrefab.instantiate(GameObject.Transform.Position);
				if (timeLineGameObject != null)
				{
					Util.connectParent(GameObject, timeLineGameObject, false);
					TimeLineContainer = timeLineGameObject.getComponent<TimeLineContainer>();
					//それぞれのバインド
					//自身バインドは自分自身のGameObjectを登録しておく
					if (TimeLineContainer)
					{
						TimeLineContainer.requestBindAll(GameObject);
					}
				}
			}
			// Leaves the freshly awakened bomb hidden, not updating, with its collider and flash
			// stopped.
			deactivate();
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			
			// In Wait, a hidden enemy target wins over detonation. If neither sleep nor explosion
			// applies, only the Damage request set is registered for that frame.
			switch (Rno)
			{
			case UpdateRno.Wait:
				//スリープ判定の確認
				if (checkSleep() == true)
				{
					Rno = UpdateRno.Sleep;
				}
				//爆発判定の確認
				else if (checkExplosion() == true)
				{
					// On explosion the bomb is hidden and the four explosion request sets (toward
					// enemies and players) are registered before the state moves on.
					GameObject.DrawSelf = false;
					setBulletHitNum(-1);
					registerRequestSet(ExplosionCToEnemyName, ExplosionToEnemyName, ExplosionCToPlayerName, ExplosionToPlayerName);
					callSE(1942903523);
					Rno = UpdateRno.Explosion;
				}
				else
				{
					registerRequestSet(DamageName);
				}
				break;
			
			case UpdateRno.Explosion:
				// Keeps the explosion request sets alive through one more update; the following
				// `doLateUpdate` then sees Sleep and unregisters them.
				Rno = UpdateRno.Sleep;
				break;
			}
			// Runs in every state, including the update in which Wait changes to another state.
			ElapsedTimer += Application.ElapsedSecond;
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			// Checked after `doUpdate`, so an explosion registered this frame survives: Rno is
			// still Explosion here and only reaches Sleep on the next update.
			if (Rno == UpdateRno.Sleep)
			{
				deactivate();
			}

			// Re-derives the pose every frame, so the bomb follows a moving target or joint.
			updateTransform();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		/// <summary>
		/// A null target falls back to ParentType None, which makes `localPosition` and
		/// `localRotation` a world pose.
		/// </summary>
		public void activate(GameObject owner, Transform target, vec3 localPosition, Quaternion localRotation)
		{
			if (target != null)
			{
			    IsTargetEnemy = target.GameObject.Tag == "Enemy";
				TargetParentType = ParentType.Transform;
			}
			else
			{
				IsTargetEnemy = false;
				TargetParentType = ParentType.None;
			}
			// `EnemyStatus` is looked up only for Enemy-tagged targets, so `checkSleep` can only
			// fire on a bomb attached to an enemy.
			if (IsTargetEnemy) {
				EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(target.GameObject);
			} else {
				EnemyStatus = null;
			}

			this.TargetTransform = target;
			TargetJoint = null;

			activate(owner, localPosition, localRotation);
		}

		/// <summary>
		/// Same as the Transform overload, but the Enemy tag is read from the joint's owner
		/// GameObject and the joint is stored for `updateTransform`.
		/// </summary>
		public void activate(GameObject owner, Joint target, vec3 localPosition, Quaternion localRotation)
		{
			if (target != null)
			{
			    IsTargetEnemy = target.Owner.GameObject.Tag == "Enemy";
				TargetParentType = ParentType.Joint;
			}
			else
			{
				IsTargetEnemy = false;
				TargetParentType = ParentType.None;
			}
			if (IsTargetEnemy) {
				EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(target.Owner.GameObject);
			} else {
				EnemyStatus = null;
			}

			this.TargetTransform = null;
			TargetJoint = target;

			activate(owner, localPosition, localRotation);
		}

		/// <summary>
		/// Shared tail of both overloads. The pose is set before the collider is enabled and the
		/// flash timeline kicked, and the state becomes Wait last.
		/// </summary>
		private void activate(GameObject owner, vec3 localPosition, Quaternion localRotation)
		{
			isActive = true;
			GameObject.UpdateSelf = true;
			GameObject.DrawSelf = true;

			LocalPosition = localPosition;
			LocalRotation = localRotation;

			updateTransform();

			if (RequestSetCollider != null)
			{
			    RequestSetCollider.Enabled = true;
			}

			if (TimeLineContainer != null)
			{
				TimeLineContainer.requestKickByIndex(TimelineIndex.Flash);
			}

			//当たり判定の設定
			if (HitController != null)
			{
				HitController.setAttackOwner(owner);
			}

			//コマンドパラメータの取得
			CommandUpdater = owner.getComponent<CommandUpdater>();

			ElapsedTimer = 0.0f;
			Rno = UpdateRno.Wait;
		}

		/// <summary>
		/// Returns every field to its idle value so a later `activate` starts clean. It runs on
		/// awake and whenever the state reaches Sleep.
		/// </summary>
		public void deactivate()
		{
			isActive = false;
			GameObject.UpdateSelf = false;
			GameObject.DrawSelf = false;
			IsTargetEnemy = false;
			EnemyStatus = null;
			TargetParentType = ParentType.None;
			TargetTransform = null;
			TargetJoint = null;
			LocalPosition = vec3.Zero;
			LocalRotation = Quaternion.Identity;

			if (RequestSetCollider != null)
			{
				// `i` captures the count once; with zero request sets the loop body never runs.
				for (uint i = RequestSetCollider.NumRequestSets, j = 0; j < i; ++j)
				{
			        RequestSetCollider.unregisterRequestSet(j);
				}
			    RequestSetCollider.Enabled = false;
			}

			if (TimeLineContainer != null)
			{
				TimeLineContainer.requestStopByIndex(TimelineIndex.Flash);
			}

			CommandUpdater = null;

			ElapsedTimer = 0.0f;
			Rno = UpdateRno.Sleep;
		}

		private void gatherComponents()
		{
            RequestSetCollider = GameObject.getComponent<RequestSetCollider>();

			HitController = GameObject.getComponent<HitController>();

			WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
		}

		private void releaseComponents()
		{
            RequestSetCollider = null;

			HitController = null;

			WwiseContainer = null;
		}

		/// <summary>
		/// For each request set whose user data `Name` matches any of `names`, that set's index is
		/// registered. Entries with null user data are skipped, and the break keeps a set from
		/// being registered twice even if `names` repeats a name.
		/// </summary>
		private void registerRequestSet(params string[] names)
		{
            if (RequestSetCollider == null)
            {
                return;
            }

            for (uint i = RequestSetCollider.NumRequestSets, j = 0; j < i; ++j)
            {
                var data = RequestSetCollider.getRequestSetUserData(j);
                if (data == null)
                {
                    continue;
                }
                foreach (var name in names)
                {
                    if (data.Name == name)
                    {
                        RequestSetCollider.registerRequestSet(j);
                        break;
                    }
                }
            }
		}

		/// <summary>
		/// True only for an enemy target whose `hiddenType` is anything other than Invalid.
		/// </summary>
		private bool checkSleep()
		{
			if (EnemyStatus != null
				&& EnemyStatus.hiddenType != EnemyActionController.HiddenType.Invalid)
			{
			    return true;
			}

			return false;
		}

		/// <summary>
		/// The owner's Detonate command is checked before any hit.
		/// </summary>
		private bool checkExplosion()
		{
			if (CommandUpdater != null
				&& CommandUpdater.isRequested(PlayerCommandID.Detonate) == true)
			{
			    return true;
			}

			if (HitController != null)
			{
				HitController.DamageInfo damage = HitController.Damage;
				if (damage != null)
				{
					// With a bomb on the floor, any recorded hit detonates it. With a bomb on an
					// enemy, a hit whose attack owner is tagged Enemy is ignored, so another
					// enemy's attack does not set it off, while a player's hit does.
					if (IsTargetEnemy == false || damage.attackOwner.Tag != "Enemy") {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// In the Transform and Joint cases a null target leaves the pose unchanged for that frame.
		/// </summary>
		private void updateTransform()
		{
			switch (TargetParentType)
			{
			case ParentType.None:
			    GameObject.Transform.Position = LocalPosition;
			    GameObject.Transform.Rotation = LocalRotation;
			    break;

			case ParentType.Transform:
				if (TargetTransform != null)
				{
					// The local offset is transformed by the target's world matrix; for example,
					// an offset of (0,1,0) sits one unit along the target's own up axis. The
					// target's rotation is composed before the local rotation.
					GameObject.Transform.Position = MathEx.multiply(TargetTransform.WorldMatrix, LocalPosition);
					GameObject.Transform.Rotation = TargetTransform.Rotation * LocalRotation;
				}
				break;

			case ParentType.Joint:
				if (TargetJoint != null)
				{
					GameObject.Transform.Position = MathEx.multiply(TargetJoint.WorldMatrix, LocalPosition);
					GameObject.Transform.Rotation = TargetJoint.Rotation * LocalRotation;
				}
				break;
			}
		}
		
		protected void setBulletHitNum(int num)
		{
			if (HitController == null)
			{
				return;
			}

			HitController.BulletHitNum = num;
		}

		private void callSE(uint triggerID)
		{
			if (WwiseContainer != null)
			{
			   WwiseContainer.trigger(triggerID);
			}
		}
	}
}
