/*
 * Plays muzzle-flash effects for an owner that carries a WeaponGun component. doStart collects the
 * configured elements once, keeping those whose target ID matches the owner. Each play() call then
 * kills the effects left from the previous call and spawns a new effect for each kept element.
 * update drops finished effects from the list, and doOnDestroy notifies whatever remains.
 */
using via.behaviortree;
using via.attribute;
using System.Collections.Generic;
using via;

namespace app
{
	[BrowsableAttribute(false)]
	public class EPVExpertMuzzleFlush : EPVExpert<EPVExpertMuzzleFlushData>
	{
		private Weapon OwnerWeapon;
		private List<EPVExpertMuzzleFlushData.MuzzleFlushElement> PlayElements = new List<EPVExpertMuzzleFlushData.MuzzleFlushElement>();
		private List<CreatedEffectContainer> Containers = new List<CreatedEffectContainer>();

		public void play()
		{
			// With no kept elements, nothing is spawned and the previous effects are left running.
			if (PlayElements.Count == 0) return;
			//すでに作成されているエフェクトを終了させます
			//２重実行防止のためのNullチェックをいれます
			foreach (var cec in Containers)
			{
				if (cec != null && !cec.isFinished)
				{
					cec.killAll();
				}
			}
			// The old containers are dropped so that Containers only tracks the effects from this
			// call.
			Containers.Clear();

			foreach (var element in PlayElements)
			{
				// Each effect is attached to the owner at the element's joint, with the element's
				// offset and no extra rotation.
				CreatedEffectContainer cec = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(owner, element, element.offset, Quaternion.Identity, owner, element.jointName);
				Containers.Add(cec);
			}
		}

		protected override void doStart()
		{
			base.doStart();
			// If the owner has no WeaponGun, no elements are collected, so every play() call
			// returns at its first check.
			OwnerWeapon = owner.getComponent<WeaponGun>();
			if (OwnerWeapon != null)
			{
				for (uint i = 0; i < getDataNum(); i++)
				{
					EPVExpertMuzzleFlushData data = getData(i);
					foreach (var element in data)
					{
						//条件に当てはまるものだけを抽出していく。起動時にフィルタをかけて有効なもの以外捨てるようにする
						if (EffectHelper.targetID.isTarget(element.targetId, owner, typeof(EPVExpertMuzzleFlushData)))
						{
							PlayElements.Add(element);
						}
					}
				}
			}
		}
		public override void update()
		{
			base.update();

			//撃ち方の違いで脱出しないから解除してあげる必要がある
			for (int i = 0; i < Containers.Count; i++)
			{
				var cont = Containers[i];
				if (cont != null && cont.isFinished)
				{
					// The slot is set to null instead of being removed, so the indices stay valid
					// while the loop runs; play and doOnDestroy skip null slots.
					Containers[i] = null;
				}
			}
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			foreach (var cec in Containers)
			{
				if (cec != null)
				{
					cec.onDestroyForEffectSystem();
				}
			}
		}
	}

}
