/*
 * Collision trigger that starts activation of a receiver's load folder when the active collider
 * touches it. A receiver with a resolved LoadTarget gets requestActive(true) at the owning
 * controller's priority, or Primary when no controller has been wired in. Only a Primary
 * controller also marks the receiver as primary-hit and tracks it in its active list.
 */
using via;
using via.physics;

namespace app
{
    public class AsyncLoadActiveCollider : Behavior, via.physics.IColliders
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
            // CollidableB is the other party in the contact; objects without an AsyncLoadReceiver
            // are ignored.
            AsyncLoadReceiver target = (collisionInfo.CollidableB.GameObject).getComponent<AsyncLoadReceiver>();

            if (target != null)
            {
                if (target.LoadTarget == null)
                {
                    return;
                }

                target.requestActive(true, Ctrl != null ? Ctrl.Priority : AsyncLoadManager.PriorityEnum.Primary);

                if (Ctrl != null)
                {
                    // A Secondary controller still activates the folder, but it does not track it,
                    // so its active list stays empty.
                    if (Ctrl.Priority == AsyncLoadManager.PriorityEnum.Primary)
                    {
                        target.isPrimaryHit = true;
                        Ctrl.addActiveList(target);
                    }
                }
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        { }

        public void onSeparate(CollisionInfo collisionInfo)
        { }
        #endregion
        #endregion
    }
}
