/*
 * Reads the water surface height from a linked WaterArea component and passes it to any
 * overlapping object that implements IPlayerOrder. Such objects are notified again when they
 * separate. update skips its first frame, then polls each frame until the WaterArea is found, and
 * the physics callbacks send whatever height is stored at that moment.
 */
using via.attribute;

namespace app
{
    /// <summary>
    /// コースティクス（キラキラ）エリア
    /// </summary>
	public class CausticsArea : DoomsBehavior, via.physics.IColliders
    {
        // WaterAreaを持ったGameObject参照
        [DataMember, Description("WaterAreaを持つGameObject")]
		private via.GameObjectRef WaterAreaObj;

        private bool IsWaitFrame;   // 1フレーム待つ　（WaterAreaのOnInit待ち）
        private bool IsGetHeight;   // WaterAreaからheightWaterSurface取得済み
        private float HeightWaterSurface;   // 水面の高さ

        /// <summary>
        /// Waits one call, then retries on each call until both the target object and its WaterArea
        /// exist. Once IsGetHeight is set, the height is never read again.
        /// </summary>
        public override void update()
		{
            // WaterAreaのOnInit前に取得しにいってたのでwaitFrame管理しておく
            if (!IsWaitFrame)
            {
                IsWaitFrame = true;
                return;
            }
            if (!IsGetHeight)
            {
                var go = this.WaterAreaObj.Target;
                if (go != null)
                {
                    var waterArea = go.getComponent<WaterArea>();    // WaterAreaから
                    if (waterArea != null)
                    {
                        this.HeightWaterSurface = waterArea.heightWaterSurface;           // 高さ取る。
                        this.IsGetHeight = true;
                    }
                }
            }
        }

		public void onContact(via.physics.CollisionInfo info)
		{
            // 接触
		}

		/// <summary>
		/// Runs for each overlap report; until update has read the height, the value sent is the
		/// default 0f.
		/// </summary>
		public void onOverlapping(via.physics.CollisionInfo info)
		{
            // 重なり
            // 衝突したGameObjectに、カスティクスエリア入ったメッセージ送る。
			var iPlayerOrder = info.CollidableB.GameObject.getComponent( typeof(IPlayerOrder) ) as IPlayerOrder;
			if(iPlayerOrder != null)
			{
                // 重なった相手は IPlayerOrder をもっている取得済みなので、メッセージを送る。
                iPlayerOrder.notifyEnterCausticsArea(this.HeightWaterSurface);
			}
		}

		public void onSeparate(via.physics.CollisionInfo info)
		{
            // 離れた
			var iPlayerOrder = info.CollidableB.GameObject.getComponent( typeof(IPlayerOrder) ) as IPlayerOrder;
			if(iPlayerOrder != null)
			{
                // 離れた相手は IPlayerOrder をもっている取得済みなので、メッセージを送る。
				iPlayerOrder.notifyExitCausticsArea();
			}
		}
	}
}
