/*
 * Fits a box collider to the floor for an Em5510 spawn. doAwake caches the first collider of the
 * object's Colliders component and, only when it is a box, records its authored extent and
 * disables the component. setEnemySpawnInfo moves the event subscriptions from the previous spawn
 * info to the new one under a lock. When a spawn completes, fixCollider clears the object's
 * rotation, lowers it by half of HeightFixCollider and grows the box's y extent by the same half,
 * and then the component is enabled; kill and finish-dead disable it again. doAwake must run
 * before any spawn completes, or fixCollider finds no collider and does nothing.
 */
namespace app.AI
{
    /// <summary>
    /// 消すかもしれないクラス
    /// 分離した方がコードが見やすくなるなどの理由ができたら
    /// 別ファイルに移動する
    ///
    /// EMをまとめて良いかもしれない。
    ///
    /// this cs is old file for reference.
    /// よくわからないAIMapEffectorControllerの使い方
    /// </summary>
    [via.attribute.Browsable(false)]
    [System.Obsolete]
    public class Test_Em5510AIMapEffectorController : AIMapEffectorController
    {
        /// <summary>
        /// Set in doAwake and stays null when the object has no Colliders component; then
        /// MyCollider stays null and fixCollider returns at once.
        /// </summary>
        private via.physics.Colliders MyColliders = null;
        /// <summary>
        /// Only the collider at index 0 is adjusted; any further colliders in the component are
        /// left alone.
        /// </summary>
        private via.physics.Collider MyCollider = null;
        /// <summary>
        /// Authored box extent captured once in doAwake. fixCollider always grows from this value,
        /// so repeated spawns don't compound: with y 1 and HeightFixCollider 4, every spawn sets y
        /// to 3, not 3 and then 5.
        /// </summary>
        private via.vec3 MyDefaultShapeExtent = via.vec3.One;
        /// <summary>
        /// The spawn info whose completion events this controller is currently subscribed to;
        /// replaced by setEnemySpawnInfo.
        /// </summary>
        private EnemySpawnInfo MyCurrentEnemySpawnInfo = null;
        /// <summary>
        /// スレッドセーフ
        /// </summary>
        private object LockObj = new object();

        /// <summary>
        /// Colliderを床にくっつける高さの制限
        /// 地面から最大[HeightFixCollider]上に調整される
        /// [HeightFixCollider]の初期値は-1（制限なし）
        /// </summary>
        [via.attribute.Description("Colliderを床にくっつける高さの制限")]
        [via.attribute.DataMember()]
        private float HeightFixCollider = -1.0f;


        /// <summary>
        /// Each early return leaves the component enabled. With no Colliders or zero colliders,
        /// MyCollider stays null; with a non-box collider, MyCollider is set but the extent stays
        /// One.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            this.MyColliders = this.GameObject.getComponent<via.physics.Colliders>();
            if (this.MyColliders == null)
            {
                return;
            }
            // Returns before index 0 is read, so getCollider is only called on a non-empty set.
            if (this.MyColliders.getCollidersCount() == 0)
            {
                return;
            }
            this.MyCollider = this.MyColliders.getCollider(0);
            // ColliderがBoxColliderのみを対象にする
            if (this.MyCollider.Shape.ShapeType != via.physics.ShapeType.Box)
            {
                return;
            }
            // Unityでいう cast
            via.physics.BoxShape boxShape = this.MyCollider.Shape as via.physics.BoxShape;
            // Recorded before any fixCollider call, so later resizes start from the authored size
            // and not from an already grown one.
            this.MyDefaultShapeExtent = boxShape.Extent;
            // どうせ requsetEnabled されるのでいらないかもしれないが、念のため
            this.setEnabled(false,false);
        }

        /// <summary>
        /// Colliderにくっついている床に乗せるためのずらし
        /// </summary>
        public void setEnemySpawnInfo(EnemySpawnInfo spawnInfo)
        {
            // The lock keeps an unsubscribe from the old info and a subscribe to the new info from
            // interleaving with another call.
            lock (this.LockObj)
            {
                // Detaches from the previous spawn info so its events stop reaching this
                // controller; skipped on the first call, when nothing is subscribed yet.
                if (this.MyCurrentEnemySpawnInfo != null)
                {
                    this.MyCurrentEnemySpawnInfo.CompletedSpawnHandler -= this.handlerCompleteSpawn;
                    this.MyCurrentEnemySpawnInfo.CompletedKillHandler -= this.handlerCompleteKill;
                    this.MyCurrentEnemySpawnInfo.CompletedFinishDeadHandler -= this.handlerCompleteFinishDead;
                    this.MyCurrentEnemySpawnInfo.CompletedSuspendHandler -= this.handlerCompleteSuspend;
                }
                // spawnInfo must be non-null, because the subscriptions below dereference it.
                this.MyCurrentEnemySpawnInfo = spawnInfo;
                this.MyCurrentEnemySpawnInfo.CompletedSpawnHandler += this.handlerCompleteSpawn;
                this.MyCurrentEnemySpawnInfo.CompletedKillHandler += this.handlerCompleteKill;
                this.MyCurrentEnemySpawnInfo.CompletedFinishDeadHandler += this.handlerCompleteFinishDead;
                this.MyCurrentEnemySpawnInfo.CompletedSuspendHandler += this.handlerCompleteSuspend;
            }
        }
        private void handlerCompleteSpawn(EnemySpawnInfo info)
        {
            // The collider is adjusted before the component is enabled, so the first update after
            // spawning already sees the fitted box.
            this.fixCollider();
            this.setEnabled(true, true);
        }
        /// <summary>
        /// EnemySpawnInfoHolder.Operation.Kill 時に呼ばれるもの
        /// Dead状態になったEMを検出する。
        /// EMがDeadの時にdoUpdateを止める(setEnabled(false))
        /// 事後、Deadの状態の演算が必要になれば setEnabled(true,true) を調整する
        /// </summary>
        private void handlerCompleteKill(EnemySpawnInfo info)
        {
            // Kill and finish-dead both disable the component; neither one resizes the collider.
            this.setEnabled(false, false);
        }
        private void handlerCompleteFinishDead(EnemySpawnInfo info)
        {
            this.setEnabled(false, false);
        }
        /// <summary>
        /// A completed suspend changes nothing, so the enabled state stays as it was.
        /// </summary>
        private void handlerCompleteSuspend(EnemySpawnInfo info)
        {
        }

        /// <summary>
        /// Colliderのオフセットと大きさを調整する。
        /// </summary>
        private void fixCollider()
        {
            // No collider was found in doAwake, so there is nothing to fit.
            if (this.MyCollider == null)
            {
                return;
            }
            // ColliderがBoxColliderのみを対象にする
            if (this.MyCollider.Shape.ShapeType != via.physics.ShapeType.Box)
            {
                return;
            }
            // Unityでいう cast
            via.physics.BoxShape boxShape = this.MyCollider.Shape as via.physics.BoxShape;

            // Colliderが回転しないようにする
            via.Quaternion rotation = this.GameObject.Transform.Rotation;
            // The rotation that was just read is overwritten with identity, so the object always
            // ends up unrotated, whatever its rotation was.
            rotation = via.Quaternion.Identity;
            this.GameObject.Transform.Rotation = rotation;

            // Parentがある場合は Parentの位置を基準にする
            via.vec3 position = this.GameObject.Transform.Position;
            // The default HeightFixCollider of -1 leaves the box's height as it is; with 4 the box
            // moves 2 down and grows 2 in y.
            float fixHeight = this.HeightFixCollider < 0.0f ? 0.0f : this.HeightFixCollider;
            via.vec3 toDown = new via.vec3(0, -fixHeight / 2.0f, 0);
            // With a parent, the object is moved to the parent's position; without one it keeps
            // its own position. The downward shift is applied in both cases.
            via.Transform parentTransform = this.GameObject.Transform.Parent;
            if (parentTransform != null)
            {
                position = parentTransform.Position;
            }
            // The move down and the growth in y below both use the same fixHeight / 2, so the box
            // is lowered and extended by matching amounts.
            this.GameObject.Transform.Position = position + toDown;

            via.vec3 extent = this.MyDefaultShapeExtent;
            // Starts from the extent stored at awake, not from the current shape, which is what
            // keeps repeated calls from stacking.
            extent.y = extent.y + ( fixHeight / 2.0f );
            boxShape.Extent = extent;
        }
        [via.attribute.Action()]
        private void debugFixCollider()
        {
        }

    }
}
