/*
 * Chainsaw weapon that ramps a blade rotation rate for its motion and tracks an engine condition
 * between 0 and 100. update moves the rate toward 1 over AccelSec while rotateBlade is set, and
 * toward 0 over DecelSec otherwise, and feeds it to the motion variable. Attacks drain the
 * condition and reload refills it. Once the saw is in an inventory, the owner's player order runs
 * updateEngineCondition to recover it slowly unless the engine has stalled.
 */
using via;
using via.attribute;
using via.render;
using app.SequenceTrackObject;

namespace app
{
	[MenuCategory("Behavior/Weapons")]
	public class WeaponChainSaw : Weapon, IHasRotationSaw
	{
		private static class MotionVariable
		{
			public static readonly uint fRotationSpeedRate = str.makeHash("fRotationSpeedRate");
		}

		/// <summary>
		/// A full spin-up takes 0.5 s and a full spin-down 1.5 s. At 60 fps each frame adds 1/30 or
		/// subtracts 1/90.
		/// </summary>
		private const float AccelSec = 0.5f;
		private const float DecelSec = 1.5f;

		/// <summary>
		/// A single hit costs 20, a continuous attack costs 20 per second, and recovery gives back
		/// 2 per second.
		/// </summary>
		private const float ConditionConsumption = 20.0f;
		private const float ConditionRecovery = 2.0f;
		private float EngineCondition = 100.0f;

		public bool rotateBlade { get; set; }
		/// <summary>
		/// Below 1 the engine is stalled, and updateEngineCondition stops recovering it, so only
		/// reload brings it back.
		/// </summary>
		public bool isEngineStall { get { return EngineCondition < 1.0f; } }
		public float engineCondition { get { return EngineCondition; } }

		private Item Item;
		private IPlayerOrder PlayerOrder;

		private float RotationSpeedRate;

		protected override void doAwake()
		{
			base.doAwake();

			gatherComponents();

			if (Item != null)
			{
				Item.registerInsertInventoryProcess(onInsertInventory);
			}
		}

		public override void update()
		{
			base.update();

			if (rotateBlade)
			{
				RotationSpeedRate += Application.ElapsedSecond / AccelSec;
			}
			else
			{
				RotationSpeedRate -= Application.ElapsedSecond / DecelSec;
			}

			RotationSpeedRate = math.clamp(RotationSpeedRate, 0.0f, 1.0f);
			setMotionVariable(MotionVariable.fRotationSpeedRate, RotationSpeedRate);
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			if (PlayerOrder != null)
			{
				PlayerOrder.unregisterExternalProcess(updateEngineCondition);
			}

			releaseComponents();
		}

		/// <summary>
		/// Moves the point into saw-local space. If its local y is below basePos.y (0), the local
		/// -Z axis is chosen, otherwise +Z, and the axis is rotated back to world space. Only the y
		/// of basePos is used.
		/// </summary>
		public vec3 getSawRotationVec(vec3 pos)
		{
			var basePos = new vec3(-0.06f, 0.0f, 0.1f);
			var baseMinusPos = MathEx.multiply(MathEx.inverse(GameObject.Transform.WorldMatrix), pos);
			var hitAxis = vec3.AxisZ;
			if (baseMinusPos.y < basePos.y)
			{
				hitAxis = -vec3.AxisZ;
			}

			return MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, hitAxis);

		}

		/// <summary>
		/// Example: five hits take the condition 100, 80, 60, 40, 20, 0, and the clamp keeps it
		/// from going negative.
		/// </summary>
		public void notifyAttack()
		{
			EngineCondition -= ConditionConsumption;
			EngineCondition = math.clamp(EngineCondition, 0.0f, 100.0f);
		}

		public void notifyAttackLoop()
		{
			// Scaled by frame time, so one second of looping attack drains 20 at any frame rate.
			EngineCondition -= ConditionConsumption * Application.ElapsedSecond;
			EngineCondition = math.clamp(EngineCondition, 0.0f, 100.0f);
		}

		public void reload()
		{
			EngineCondition = 100.0f;
		}

		private void onInsertInventory(Inventory ownerInventory)
		{
			PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(ownerInventory.GameObject);
			if (PlayerOrder != null)
			{
				PlayerOrder.registerExternalProcess(updateEngineCondition);
			}
		}

		private void gatherComponents()
		{
			Item = GameObject.getComponent<Item>();
		}

		private void releaseComponents()
		{
			Item = null;
			PlayerOrder = null;
		}

		/// <summary>
		/// Example: from 50, ten seconds of recovery gives 70. A stalled engine, below 1, never
		/// climbs back here.
		/// </summary>
		private void updateEngineCondition()
		{
			if (isEngineStall) { return; }
			EngineCondition += ConditionRecovery * Application.ElapsedSecond;
			EngineCondition = math.clamp(EngineCondition, 0.0f, 100.0f);
		}
	}
}
