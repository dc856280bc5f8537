/*
 * Collision trigger that only acts on separation. A receiver that leaves this collider gets
 * requestActive(false), which deactivates its folder through GameManager. A Secondary controller
 * skips receivers still marked primary-hit. A Primary controller also removes the receiver from
 * its ActiveList.
 */
using via;
using via.physics;

namespace app
{
    public class AsyncLoaddeActiveCollider : Behavior, via.physics.IColliders
    {
        #region フィールド＆プロパティ
        public AsyncLoadController Ctrl { get; set; }   // コントローラ(コライダー登録時にセットされる)
        #endregion


        #region シンクロナスメソッド
        #region ビヘイビア関数
        // --------------------------------------------------------
        // ビヘイビア関数
        // --------------------------------------------------------
        public void onContact(CollisionInfo collisionInfo)
        {}

        public void onOverlapping(CollisionInfo collisionInfo)
        {}

        public void onSeparate(CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject == null)
            {
                debug.warningLine("collisionInfo.CollidableBのGameObjectはnullになっています", this);
                return;
            }

            AsyncLoadReceiver target = collisionInfo.CollidableB.GameObject.getComponent<AsyncLoadReceiver>();
            if (target != null)
            {
                if (target.LoadTarget == null)
                {
                    return;
                }

                // プライマリ同士で設置している場合は終了
                if(Ctrl != null)
                {
                    // Without this check, a Secondary zone could deactivate a folder that a
                    // Primary zone still wants active.
                    if (Ctrl.Priority == AsyncLoadManager.PriorityEnum.Secondary)
                    {
                        if (target.isPrimaryHit)
                        {
                            return;
                        }
                    }
                }

                // Deactivation happens before the flag is cleared. Only a Primary controller then
                // drops the receiver from its ActiveList, mirroring how the active collider only
                // adds under Primary.
                target.requestActive(false, Ctrl != null ? Ctrl.Priority : AsyncLoadManager.PriorityEnum.Primary);
                target.isPrimaryHit = false;

                if (Ctrl != null)
                {
                    if (Ctrl.Priority == AsyncLoadManager.PriorityEnum.Primary)
                    {
                        Ctrl.removeActiveList(target);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
