/*
 * Signals a player entering or leaving this low-ceiling area and turns the listed entrance
 * colliders off while the area is occupied. awake collects the Colliders components from the
 * entrance objects. onContact disables them and notifies the player's order object; onSeparate
 * re-enables them and notifies the order object again.
 */
using System.Collections.Generic;

using via;
using via.physics;
using via.render;

namespace app
{
	public class LowCeilingArea : Behavior, via.physics.IColliders
	{
		/// <summary>入り口用ゲームオブジェクトリスト</summary>
		[via.attribute.DataMember]
		[via.attribute.Description("入り口用ゲームオブジェクトリスト")]
		private List<GameObjectRef> EntranceGameObjectList = new List<GameObjectRef>();
		/// <summary>
		/// Filled once in awake; entries whose target is missing or has no Colliders are left out.
		/// </summary>
		private List<Colliders> EntranceCollidersList = new List<Colliders>();
		/// <summary>接触</summary>
		public void onContact(CollisionInfo collisionInfo)
		{
			/// プレイヤー遮蔽用入り口Colliderを無効にしておく
			setEntranceCollidersEnabled(false);

			// The entrances are disabled before this check, so any contact turns them off, even
			// one without a player order.
			var order = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if(order != null)
			{
				order.notifyEnterLowCeilingArea();
			}
		}

		/// <summary>重複</summary>
		public void onOverlapping(CollisionInfo collisionInfo)
		{
		}

		/// <summary>離脱</summary>
		public void onSeparate(CollisionInfo collisionInfo)
		{
			/// 離脱は開始前生成が多く、それだと復旧されず無効化し続けてしまうため一応復旧しておく
			setEntranceCollidersEnabled(true);

			// The entrances are re-enabled for any separation, before this check.
			var order = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if(order != null)
			{
				order.notifyExitLowCeilingArea();
			}
		}

		/// <summary>開始</summary>
		public override void awake()
		{
			base.awake();
			// Only references resolved by awake are used; targets assigned later never join the
			// list.
			foreach (var it in EntranceGameObjectList)
			{
				GameObject target = it.Target;
				if(target == null)
				{
					continue;
				}
				Colliders colliders = target.getComponent<Colliders>();
				if(colliders != null)
				{
					EntranceCollidersList.Add(colliders);
				}
			}
		}

		/// <summary>Colliderの有効無効切り替え</summary>
		private void setEntranceCollidersEnabled(bool enabled)
		{
			// Enables or disables every collected Colliders component together.
			foreach (var colliders in EntranceCollidersList)
			{
				colliders.Enabled = enabled;
			}
		}
	}
}
