using via;
using via.attribute;

using System.Runtime.CompilerServices;

namespace app.AI
{
	/// <summary>
	/// Em5510用のAIマップエフェクター制御クラス
	/// (狭域)
	/// </summary>
	public class Em5510AIMapEffectorController : AIMapEffectorController
	{
		/// <summary>
		/// コライダー
		/// </summary>
		private via.physics.Colliders MyColliders = null;
		private via.physics.Collider MyCollider = null;

		/// <summary>
		/// デフォルトのシェイプ状態vec
		/// </summary>
		private vec3 MyDefaultShapeExtent = vec3.One;

		/// <summary>
		/// Enemyスポーン情報
		/// </summary>
		private EnemySpawnInfo MyCurrentEnemySpawnInfo = null;

		/// <summary>
		/// ロック用オブジェクト
		/// </summary>
		private object LockObj = new object();

		/// <summary>
		/// 自動でColliderを下げる高さの長さ(-1:無効)
		/// </summary>
		[DataMember]
		[DescriptionAttribute("Colliderを床にくっつける高さの制限")]
		private float HeightFixCollider = -1;

		/**
		 * 初期化
		 */
		protected override void doAwake()
		{
			// 親クラスの呼び出し
			base.doAwake();

			// コライダー取得
			MyColliders = GameObject.getComponent<via.physics.Colliders>();
			if(MyColliders == null)
			{
				// Without a usable box collider the object stays enabled, because the early
				// returns skip setEnabled(false).
				return;
			}

			if(MyColliders.getCollidersCount() == 0)
			{
				return;
			}

			MyCollider = MyColliders.getCollider(0);
			// Only the first collider is used, and it must be a box, because fixCollider resizes
			// its extent.
			if(MyCollider.Shape.ShapeType != via.physics.ShapeType.Box)
			{
				return;
			}

			// 大きさ
			var shape = MyCollider.Shape as via.physics.BoxShape;
			// The authored extent is kept, so each fixCollider call grows from the same base size
			// and not from the last result.
			MyDefaultShapeExtent = shape.Extent;

			// 初期はFalse
			setEnabled(false);
		}

		/**
		 * 無効時
		 */
		protected override void doOnDisable()
		{
			// 親クラスの呼び出し
			base.doOnDisable();

			// デリゲートの登録解除
			unregisterDelegate();
		}

		/**
		 * Enemyスポーン情報設定
		 */
		public void setEnemySpawnInfo(EnemySpawnInfo spawnInfo)
		{
			lock (LockObj)
			{
				// デリゲートの登録解除
				unregisterDelegate();

				// 情報
				MyCurrentEnemySpawnInfo = spawnInfo;

				// デリゲートの登録
				registerDelegate();
			}
		}

		/**
		 * デリゲートの登録
		 */
		private void registerDelegate()
		{
			lock (LockObj)
			{
				// The caller must remove these first; setEnemySpawnInfo does so to avoid
				// subscribing twice.
				MyCurrentEnemySpawnInfo.CompletedSpawnHandler += handlerCompleteSpawn;
				MyCurrentEnemySpawnInfo.CompletedKillHandler += handlerCompleteKill;
				MyCurrentEnemySpawnInfo.CompletedFinishDeadHandler += handlerCompleteFinishDead;
				MyCurrentEnemySpawnInfo.CompletedSuspendHandler += handlerCompleteSuspend;
			}
		}

		/**
		 * デリゲートの登録解除
		 */
		private void unregisterDelegate()
		{
			lock (LockObj)
			{
				// Nothing has been registered yet before the first setEnemySpawnInfo.
				if(MyCurrentEnemySpawnInfo == null)
				{
					return;
				}

				MyCurrentEnemySpawnInfo.CompletedSpawnHandler -= handlerCompleteSpawn;
				MyCurrentEnemySpawnInfo.CompletedKillHandler -= handlerCompleteKill;
				MyCurrentEnemySpawnInfo.CompletedFinishDeadHandler -= handlerCompleteFinishDead;
				MyCurrentEnemySpawnInfo.CompletedSuspendHandler -= handlerCompleteSuspend;
			}
		}

		/**
		 * スポーンしたら
		 */
		private void handlerCompleteSpawn(EnemySpawnInfo info)
		{
			// The collider is moved before enabling, so the area takes effect in its final place.
			fixCollider();

			// 有効化
			setEnabled(true, true);
		}

		/**
		 * 殺害されたら
		 */
		private void handlerCompleteKill(EnemySpawnInfo info)
		{
			// エフェクト無効化
			setEnabled(false);
		}

		/**
		 * 死亡モーションが終わったら
		 */
		private void handlerCompleteFinishDead(EnemySpawnInfo info)
		{
			setEnabled(false);
		}

		/**
		 * 一時停止したら
		 */
		private void handlerCompleteSuspend(EnemySpawnInfo info)
		{
		}

		/// <summary>
		/// コライダー制御
		/// </summary>
		private void fixCollider()
		{
			if (MyCollider == null)
			{
				return;
			}

			if (MyCollider.Shape.ShapeType != via.physics.ShapeType.Box)
			{
				return;
			}

			// 大きさ
			var shape = MyCollider.Shape as via.physics.BoxShape;

			// 回転
			var rot = GameObject.Transform.Rotation;
			rot = Quaternion.Identity;
			// The rotation is always reset to identity, since the value read from the transform is
			// overwritten before use.
			GameObject.Transform.Rotation = rot;

			// 座標
			var destPos = GameObject.Transform.Position;
			// With HeightFixCollider 2, the box is lowered by 1 and its half-height grows by 1, so
			// its top stays level and it reaches 2 lower. The default of -1 leaves the box as it is.
			var fixHeight = HeightFixCollider < 0.0f ? 0.0f : HeightFixCollider;
			var fixPos = new vec3(0.0f, -fixHeight / 2, 0.0f);
			var parent = GameObject.Transform.Parent;
			if (parent != null)
			{
				// With a parent, the box snaps to the parent's position and drops its own offset.
				destPos = parent.Position;
			}
			GameObject.Transform.Position = destPos + fixPos;

			// 大きさ
			var v = MyDefaultShapeExtent;
			v.y += fixHeight / 2;
			shape.Extent = v;
		}

		/// <summary>
		/// colliderのデバッグ用
		/// </summary>
		[ActionAttribute]
		private void debugFixCollider()
		{
		}

	}
}
