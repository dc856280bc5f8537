/*
 * Treats a box collider as a body of water. The surface height is the top of the box, computed in
 * doStart. A contact adds the touching object to a timed list and notifies player characters of
 * entry and exit. Overlaps track whether the player camera is above or below the surface to start
 * and stop underwater effects and sounds. Each update advances the per-object timers and paints a
 * water stamp onto each object's StampControllers, first after 0.5 s and then every 1.0 s.
 * onContact and onSeparate change the target list under LockObj.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using app;

namespace app
{
    /// <summary>
    /// 水
    /// </summary>
    public class WaterArea : DoomsBehavior, IColliders
    {
        /// <summary>
        /// Ids passed to ObjectEffectManager: WaterEffectID starts the underwater effect, and
        /// LeaveWaterEffectID is requested when the camera leaves the water.
        /// </summary>
        private static readonly EffectID WaterEffectID = new EffectID(0, 0);
        private static readonly EffectID LeaveWaterEffectID = new EffectID(0, 1);

        /// <summary>
        /// Per-object stamp state. CalcTimer accumulates seconds since the last stamp, and
        /// FirstFlag selects the shorter first delay.
        /// </summary>
        public class TargetData
        {
            [HideAttribute]
            public GameObject TargetObj;
            public float CalcTimer;
            public bool FirstFlag;
        };

        /// <summary>
        /// Stamp delays in seconds: 0.5 before the first stamp after a contact, and 1.0 between
        /// later stamps.
        /// </summary>
        private const float FirstStampTime = 0.5f;
        private const float LoopStampTime = 1.0f;

        /// <summary>
        /// stampするボリュームテクスチャーのIndex
        /// </summary>
        [DescriptionAttribute("stampするボリュームテクスチャーのIndex")]
        public int VolumeTextureIndex = 25;

        private ObjectEffectManager ObjectEffectManager;
        private TimeLineContainer TimeLineContainer;
        /// <summary>
        /// Taken from the first collider, whose shape is cast to a box. It stays null when there
        /// are no colliders, and then Height stays 0.
        /// </summary>
        private BoxShape BoxShape = null;
        private float Height;
        /// <summary>
        /// One flag for the whole area, not one per camera.
        /// </summary>
        private bool IsInWater;
        /// <summary>
        /// Each onContact appends an entry, so an object that contacts twice without separating has
        /// two entries, and onSeparate removes only the first match.
        /// </summary>
        private List<TargetData> Target = new List<TargetData>();
        /// <summary>
        /// Handle to the running underwater effect, kept so the effect can be finished when the
        /// camera surfaces or leaves.
        /// </summary>
        private CreatedEffectContainer WaterEffect = null;
        private object LockObj = new object();

        /// <summary>
        /// 水面の高さを取得する
        /// </summary>
        /// <returns>ワールド座標系での水面の高さ</returns>
        public float heightWaterSurface { get { return Height; } }

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            
            var colliders = GameObject.getComponent<via.physics.Colliders>();
            if (colliders != null && colliders.getCollidersCount() > 0)
            {
                BoxShape = (BoxShape)colliders.getColliders(0).Shape;
            }

            gatherComponents();
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            if (BoxShape != null)
            {
                // Surface height is the object's Y plus the box AABB's max Y. For example, an
                // object at y 2.0 with a box reaching 1.5 above its origin gives a surface at 3.5.
                Height = GameObject.Transform.Position.y + BoxShape.Box.getBoundingAABB().maxpos.y;
            }
        }
        public override void update()
        {
            // Advances the stamp timers once per frame.
            calcTimer();
        }

        /// <summary>
        /// 終了時処理
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // Clears the tracked objects and drops the component references.
            Target.Clear();
            releaseComponents();
        }

        /// <summary>
        /// 接触
        /// </summary>
        /// <param name="collisionInfo">接触情報</param>
        public void onContact(CollisionInfo collisionInfo)
        {
            lock (LockObj)
            {
                // Each contact starts a fresh timer with FirstFlag set, so the first stamp comes
                // after FirstStampTime.
                TargetData target = new TargetData();
                target.TargetObj = collisionInfo.CollidableB.GameObject;
                target.FirstFlag = true;
                Target.Add( target );

                IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
                if (playerOrder != null)
                {
                    // Player characters are passed this area and its surface height.
                    playerOrder.notifyEnterWaterArea(GameObject, Height);
                }
            }
        }

        /// <summary>
        /// 衝突
        /// </summary>
        /// <param name="collisionInfo">衝突情報</param>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            // Only objects with a PlayerCamera drive the underwater state, by comparing the
            // camera's world Y with Height.
            PlayerCamera pc = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
            if (pc != null)
            {
                via.Camera cam = pc.camera;
                // A camera above Height counts as out of the water, and one at or below it counts
                // as under. For example, with Height 3.5, a camera at 3.6 is out and a camera at
                // 3.5 is under.
                if (cam != null)
                {
                    // 水から上がった
                    if (Height < cam.GameObject.Transform.Position.y)
                    {
                        // 潜水中
                        if (IsInWater)
                        {
                            // エフェクト後始末
                            if (WaterEffect != null)
                            {
                                // The running effect is finished before the leave-water effect
                                // starts, and clearing the field prevents a second finish.
                                WaterEffect.finishAll();
                                WaterEffect = null;
                            }

                            // 潜水エフェクト終了
                            if (ObjectEffectManager != null)
                            {
                                ObjectEffectManager.requestEffect(LeaveWaterEffectID);
                            }
                            // 水から上がる効果音
                            if (TimeLineContainer != null)
                            {
                                // TimeLineContainer index 1 plays on leaving the water, and index
                                // 0 plays on entering it.
                                TimeLineContainer.requestKickByIndex(1);
                            }

                            IsInWater = false;
                        }
                    }
                    // 水に潜った
                    else
                    {
                        // IsInWater makes the transitions edge-triggered: effects and sounds fire
                        // only on the callback where the state flips, not on every overlap.
                        if( !IsInWater)
                        {
                            // 潜水エフェクト開始
                            if (ObjectEffectManager != null)
                            {
                                // The returned container is kept so the effect can be finished
                                // later.
                                WaterEffect = ObjectEffectManager.requestEffect(WaterEffectID);
                            }
                            // 水に潜る効果音
                            if (TimeLineContainer != null)
                            {
                                TimeLineContainer.requestKickByIndex(0);
                            }

                            IsInWater = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 分離
        /// </summary>
        /// <param name="collisionInfo">分離情報</param>
        public void onSeparate(CollisionInfo collisionInfo)
        {
            lock (LockObj)
            {
                // Finds and removes the first entry for the separating object, which stops its
                // stamps; if nothing matches, nothing is removed.
                TargetData data = null;

                foreach(TargetData target in Target )
                {
                    if( target.TargetObj == collisionInfo.CollidableB.GameObject )
                    {
                        data = target;
                        break;
                    }
                }

                if (data != null)
                {
                    Target.Remove(data);
                }

                IPlayerOrder playerOrder = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
                if (playerOrder != null)
                {
                    playerOrder.notifyExitWaterArea(GameObject);
                }

                // 潜水中にエリアから出たら上がる扱いにする
                PlayerCamera pc = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
                if (pc != null)
                {
                    via.Camera cam = pc.camera;
                    // Unlike onOverlapping, the camera height is not compared here: IsInWater
                    // alone decides whether the surfacing steps run.
                    if (cam != null)
                    {
                        // 潜水からも上がる場合
                        if (IsInWater)
                        {
                            // エフェクト後始末
                            if (WaterEffect != null)
                            {
                                WaterEffect.finishAll();
                                WaterEffect = null;
                            }

                            // 潜水エフェクト終了
                            if (ObjectEffectManager != null)
                            {
                                ObjectEffectManager.requestEffect(LeaveWaterEffectID);
                            }
                            // 水から上がる効果音
                            if (TimeLineContainer != null)
                            {
                                TimeLineContainer.requestKickByIndex(1);
                            }

                            IsInWater = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// スタンプ要求
        /// </summary>
        /// <param name="target">接触オブジェクト</param>
        public void requestStamp(GameObject target)
        {
            // コンポーネント取得
            List<StampController> stampControllers = new List<StampController>();
            // Collects StampControllers from the target's children and then adds the target's own.
            // With none, nothing is painted.
            Util.getComponentsInChildren<StampController>(target, stampControllers);
            StampController comp = target.getComponent<StampController>();
            if (comp != null)
            {
                stampControllers.Add(comp);
            }
            if (stampControllers.Count <= 0)
            {
                // スタンプしない
                return;
            }

            // スタンプに必要な情報作成
            vec3   size     = new vec3(BoxShape.Extent.x, BoxShape.Extent.z, BoxShape.Extent.y);
            // Needs BoxShape from doAwake. The OBB size takes the box extent with Y and Z
            // exchanged, and its centre is the object position plus the box's local offset.
            vec3   position = GameObject.Transform.Position + MathEx.getPosition(BoxShape.Coord);
            Quaternion rotation = quaternion.mul(GameObject.Transform.Rotation, MathEx.getRotation(BoxShape.Coord) );
            // PIDIV2 radians is 90 degrees about the object's X axis.
            Quaternion quarterTurnX = quaternion.makeRotationAxis(GameObject.Transform.AxisX, math.PIDIV2);
            rotation = quaternion.mul(rotation, quarterTurnX);
            OBB obb = new OBB(size, rotation, position);

            // スタンプ実行
            foreach (StampController controller in stampControllers)
            {
                // Every collected controller paints the same OBB with the Water stamp type into
                // VolumeTextureIndex.
                controller.paintStamp(StampController.Type.Water, obb, VolumeTextureIndex);
            }
        }

        /// <summary>
        /// コンポーネントの取得
        /// </summary>
        private void gatherComponents()
        {
            // Both components are optional siblings, and every use of them checks for null.
            ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
            TimeLineContainer = GameObject.getComponent<TimeLineContainer>();
        }

        /// <summary>
        /// コンポーネントの解放
        /// </summary>
        private void releaseComponents()
        {
            ObjectEffectManager = null;
            TimeLineContainer = null;
        }

        /// <summary>
        /// タイマー計算
        /// </summary>
        private void calcTimer()
        {
            foreach (TargetData target in Target)
            {
                bool stamp = false;
                // At 60 fps, where ElapsedSecond is about 0.0167, a new contact stamps after about
                // 30 frames and then roughly every 60 frames. The timer resets to 0 on each stamp,
                // so any overshoot is dropped.
                target.CalcTimer += Application.ElapsedSecond;
                if (target.FirstFlag)
                {
                    if (FirstStampTime <= target.CalcTimer)
                    {
                        stamp = true;
                    }
                }
                else
                {
                    if (LoopStampTime <= target.CalcTimer)
                    {
                        stamp = true;
                    }
                }
                if (stamp)
                {
                    requestStamp(target.TargetObj);
                    target.CalcTimer = 0;
                    if (target.FirstFlag)
                    {
                        target.FirstFlag = false;
                    }
                }
            }
        }
    }
}
