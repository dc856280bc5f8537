/*
 * A region that records the objects its colliders touch and reports whether a given object is
 * inside. onContact and onSeparate add and remove the other collidable's GameObject under LockObj,
 * and isInZone, hasInterpolationPos and setActive take the same lock. When MyHasRootPoint is set,
 * doAwake computes a root point once from the transform and offset, and getInterpolationPos uses
 * it with the object's X axis. setActive(false) disables the object and its colliders and empties
 * the record, so queries return false until it is reactivated.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class Em8000ZoneGroup : DoomsBehavior, IColliders
    {
        /// <summary>
        /// 判定範囲群のIDとプロパティ
        /// 周囲5ブロック
        /// 奇数は、対象のXとZの中点に判定を置いている
        /// 偶数は、対象からZ方向のみ離して判定を置いている
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// Each direction occupies its own block of 16: Front 0–4, Back 16–20, Left 32–36,
            /// Right 48–52. So value / 16 gives the side and value % 16 gives the block number
            /// minus one.
            /// </summary>
            None = -1,

            Front_1 = 0,    // 対象の前方(正反対に置いている)
            Front_2 = 1,    // 対象の前方
            Front_3 = 2,    // 対象の前方(正反対に置いている)
            Front_4 = 3,    // 対象の前方
            Front_5 = 4,    // 対象の前方(正反対に置いている)

            Back_1 = 16,    // 対象の後方(正反対に置いている)
            Back_2 = 17,    // 対象の後方
            Back_3 = 18,    // 対象の後方(正反対に置いている)
            Back_4 = 19,    // 対象の後方
            Back_5 = 20,    // 対象の後方(正反対に置いている)

            Left_1 = 32,    // 対象の左方(正反対に置いている)
            Left_2 = 33,    // 対象の左方
            Left_3 = 34,    // 対象の左方(正反対に置いている)
            Left_4 = 35,    // 対象の左方
            Left_5 = 36,    // 対象の左方(正反対に置いている)

            Right_1 = 48,   // 対象の右方(正反対に置いている)
            Right_2 = 49,   // 対象の右方
            Right_3 = 50,   // 対象の右方(正反対に置いている)
            Right_4 = 51,   // 対象の右方
            Right_5 = 52,   // 対象の右方(正反対に置いている)
        };

        /// <summary>
        /// 属性
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// SUM is 5, the count of entries from None to AroundPillar; INVALID and SUM are not
            /// real attributes.
            /// </summary>
            INVALID = -1,   // 無効値
            None,           // 属性無し
            Climb,         // よじ登る
            Descend,        // 降りる
            BreakPlarform,  // 壊された足場
            AroundPillar,   // 柱を周囲
            SUM,            // 属性の数
        }

        #region プロパティ
        /// <summary>
        /// プロパティ
        /// </summary>
        public Property Prop
        {
            get => MyProperty;
            private set => MyProperty = value;
        }

        /// <summary>
        /// 常にrootオブジェクトの正面を向いている、正規化されていないベクトル
        /// </summary>
        public vec3 DirectionVector
        {
            get => MyDirectionVector;
            private set => MyDirectionVector = value;
        }

        public ID ZoneGroupID
        {
            get => MyID;
        }
        #endregion

        #region メソッド

        protected override void doAwake()
        {
            base.doAwake();

            // Computed once at awake; later moves of the object are not reflected. The rotation is
            // only about Y, so the offset follows the object's yaw but ignores pitch and roll.
            // Example: at the origin, unrotated, with scale (2,1,3) and zero offset, the root
            // point is (-2,0,-3).
            if (MyHasRootPoint)
            {
                // 軸ベクトルをワールド座標に合わせて回転させるクォータニオン
                var quat = quaternion.makeRotationAxis(vec3.AxisY, MathEx.angle(vec3.AxisZ, GameObject.Transform.AxisZ, vec3.AxisY));
                // オフセットをワールド座標に合わせて回転
                var rotateOffset = vector.transform(MyOffsetRootPoint, quat);
                // 基準点を計算
                MyRootPoint = GameObject.Transform.Position - GameObject.Transform.AxisZ * GameObject.Transform.LocalScale.z
                                                            - GameObject.Transform.AxisX * GameObject.Transform.LocalScale.x
                                                            + rotateOffset;
            }

            // Captured once at awake and not refreshed afterwards.
            DirectionVector = GameObject.Transform.AxisZ;
        }

        /// <summary>
        /// コールバック
        /// </summary>
        /// <param name="collisionInfo">コライダー情報</param>
        public void onContact(CollisionInfo collisionInfo)
        {
            lock (LockObj)
            {
                // Contacts that arrive while inactive are ignored.
                if (!IsActive)
                {
                    return;
                }

                // List.Add does not check for an existing entry, and one later Remove takes out
                // only the first matching entry.
                TargetObjects.Add(collisionInfo.CollidableB.GameObject);
            }
        }

        /// <summary>
        /// コールバック
        /// </summary>
        /// <param name="collisionInfo">コライダー情報</param>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            // 今回は何もしない
        }

        /// <summary>
        /// コールバック
        /// </summary>
        /// <param name="collisionInfo">コライダー情報</param>
        public void onSeparate(CollisionInfo collisionInfo)
        {
            lock (LockObj)
            {
                if (!IsActive)
                {
                    return;
                }

                // Separations while inactive are ignored as well; setActive(false) has already
                // emptied the list.
                TargetObjects.Remove(collisionInfo.CollidableB.GameObject);
            }
        }

        /// <summary>
        /// 指定したオブジェクトを含んでいるか
        /// </summary>
        /// <param name="gameObj">指定したオブジェクト</param>
        /// <returns>true:含んでいる false:含んでいない</returns>
        public bool isInZone(GameObject gameObj)
        {
            lock (LockObj)
            {
                if (!IsActive)
                {
                    return false;
                }

                return TargetObjects.Exists(obj => { return (obj == gameObj); });
            }
        }

        /// <summary>
        /// オブジェクトが指定した座標と比較したい座標があるか
        /// </summary>
        /// <param name="obj">指定したオブジェクト</param>
        /// <returns>true: ある false: ない</returns>
        public bool hasInterpolationPos(GameObject obj)
        {
            lock (LockObj)
            {
                if (!IsActive)
                {
                    return false;
                }

                // isInZone takes LockObj again on the same thread, which C# lock allows because it
                // is reentrant.
                return MyHasRootPoint && isInZone(obj);
            }
        }

        /// <summary>
        /// 指定座標の外挿座標を取得する
        /// </summary>
        /// <param name="pos">求めたい外挿座標の座標</param>
        /// <returns>求めた外挿座標</returns>
        public vec3 getInterpolationPos(vec3 pos)
        {
            // Takes no lock and checks no state. It combines the root point fixed at awake with
            // the current X axis, and MyRootPoint stays zero unless MyHasRootPoint is set, so
            // callers check hasInterpolationPos first.
            return MathEx.perpendicularPoint(MyRootPoint, GameObject.Transform.AxisX, pos);
        }

        /// <summary>
        /// 判定領域のアクティブ状態を設定する
        /// </summary>
        /// <param name="isActive">アクティブ状態</param>
        public void setActive(bool isActive)
        {
            lock (LockObj)
            {
                // Setting the state it already has returns without touching the object, colliders
                // or list.
                if (IsActive == isActive)
                {
                    // 同じならスルー
                    return;
                }

                IsActive = isActive;

                Util.setActive(GameObject, IsActive);

                var collider = GameObject.getComponent<Colliders>();
                if (collider != null)
                {
                    // コライダーを有効化/無効化
                    collider.Enabled = IsActive;
                }

                // Emptying on deactivation means objects present at that moment are not reported
                // after reactivation until they make contact again.
                if (!IsActive)
                {
                    // 含有者リストをクリア
                    TargetObjects.Clear();
                }
            }
        }
        #endregion

        #region パラメータ
        /// <summary>
        /// Stays None unless set in data, and the ID queries in Em8000Zone match on it.
        /// </summary>
        [DataMember]
        [Description("識別ID")]
        private ID MyID = ID.None;
        [DataMember]
        [Description("属性")]
        private Property MyProperty = Property.None;

        [DataMember]
        [Description("基準を持つか")]
        private bool MyHasRootPoint = false;
        [DataMember]
        [Description("基準点オフセット")]
        private vec3 MyOffsetRootPoint = vec3.Zero;

        private vec3 MyDirectionVector = vec3.Zero; // 方向ベクトル
        private List<GameObject> TargetObjects = new List<GameObject>();    // 含有しているオブジェクトリスト
        private vec3 MyRootPoint = vec3.Zero;   // 基準点
        private vec3 MyTargetPos = vec3.Zero;   // 対象の座標
        /// <summary>
        /// Guards TargetObjects and IsActive across the callbacks and queries.
        /// </summary>
        private object LockObj = new object();
        /// <summary>
        /// Starts true, independent of the GameObject's actual state until setActive changes it.
        /// </summary>
        private bool IsActive = true;
        #endregion
    }
}
