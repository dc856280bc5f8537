/*
 * Collision trigger that moves receivers into and out of standby. When its collider touches a
 * receiver with a target, standby is requested through AsyncLoadManager and the receiver is
 * recorded in the controller's StandbyList. Primary contacts also mark the receiver as
 * primary-hit. On separation, standby is withdrawn and the StandbyList entry removed, unless a
 * Secondary controller is leaving a receiver that a Primary still holds.
 */
using via;
using via.physics;

namespace app
{
    public class AsyncLoadStandbyCollider : Behavior, via.physics.IColliders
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
        {
            AsyncLoadReceiver target = (collisionInfo.CollidableB.GameObject).getComponent<AsyncLoadReceiver>();

            if (target != null)
            {
                if (target.LoadTarget == null)
                {
                    return;
                }

                // Standby is requested even without a controller; only the StandbyList tracking
                // needs Ctrl.
                target.requestStandby(true);

                if (Ctrl != null)
                {
                    Ctrl.addStandbyList(target);

                    if(Ctrl.Priority == AsyncLoadManager.PriorityEnum.Primary)
                    {
                        target.isPrimaryHit = true;
                    }
                }
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        { }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            // The other object may already be gone when separation fires. In that case a warning
            // is logged and nothing is released.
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
                if (Ctrl != null)
                {
                    // A Secondary leaving a primary-hit receiver returns early, so it neither
                    // cancels standby nor clears the flag.
                    if (Ctrl.Priority == AsyncLoadManager.PriorityEnum.Secondary)
                    {
                        if (target.isPrimaryHit)
                        {
                            return;
                        }
                    }
                }

                // requestStandby returns false only when LoadTarget is null, which was already
                // ruled out above. The list removal is still gated on its result.
                bool isAccepted = target.requestStandby(false);

                if (Ctrl != null)
                {
                    if(isAccepted)
                    {
                        Ctrl.removeStandbyList(target);
                    }
                }
                // The flag is cleared even when no controller is wired in.
                target.isPrimaryHit = false;
            }
        }
        #endregion
        #endregion
    }
}
