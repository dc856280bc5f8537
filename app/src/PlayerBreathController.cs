/*
 * Specializes the breath controller for the player: supplies the breath start and stop sound
 * triggers, and on each parameter update tracks a fear state and a health condition. Fear turns on
 * after a listed enemy has stayed visible from the camera for the wait time, checked with short
 * segmented raycasts. It turns off once that enemy is far enough away or unseen long enough. The
 * health condition flips between Fine and Dying from the player status and restarts the breath
 * sound only when it changes. The camera and status are looked up in doStart, so updates depend on
 * doStart having run.
 */
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// プレイヤーの息継続管理
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Player/")]
    [via.attribute.UpdateOrderAttribute(10)]
    public class PlayerBreathController : BreathController
    {
        protected override string breathTrigger
        {
            // Trigger names passed to the base breath controller to start and stop the breath
            // voice.
            get { return "SND_DF_PL_V_BREATH"; }
        }

        protected override string breathStopTrigger
        {
            get { return "SND_DF_STOP_PL_V_BREATH"; }
        }

        /// <summary>
        /// 状態.
        /// </summary>
        public enum HealthConditionEnum
        {
            /// <summary>
            /// 正常
            /// </summary>
            Fine,

            /// <summary>
            /// 瀕死
            /// </summary>
            Dying
        }

        /// <summary>
        /// 開始時呼び出し.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            //カメラ情報を取得する
            PlayerCamera pCamera = GameObject.getComponent<PlayerCamera>();
            // Prefers the player camera component's camera and falls back to the main camera when
            // it is missing or has no camera.
            if (pCamera)
            {
                _Camera = pCamera.camera;
            }

            //見つからない場合はデフォルト
            if (!_Camera)
            {
                _Camera = CameraManager.Instance.mainCamera;
            }

            PlayerStatus = Util.getInterface<IPlayerStatus>(GameObject);
        }

        /// <summary>
        /// 条件更新.
        /// </summary>
        protected override void updateParameters()
        {
            base.updateParameters();

            // Runs after the base update; the fear check comes before the health check.
            checkEnemyInCamera();

            updateHealthCondition();
        }

        /// <summary>
        /// カメラ内に敵がいるか？
        /// </summary>
        private void checkEnemyInCamera()
        {
            // Only enemies tagged with the PlFear attribute can cause fear.
            GameObject[] targets = ObjectManager.Instance.findObjects(Group.Enemy, new QueryInfo(ObjectLabel.Attribute.PlFear));

            bool inCamera = false;
            foreach (var enemy in targets)
            {
                //敵のアップデートが止まっている場合は無視
                if (!enemy.Update)
                {
                    continue;
                }

                //死んでいる場合は無視
                IEnemyStatus status = Util.getCharacterStatus<IEnemyStatus>(enemy);
                if (status != null && (status.IsDead || status.isNpc))
                {
                    continue;
                }

                //原点と対象底点が遠い為、対象頂点に変更
                vec3 posEnemyBottom = enemy.Transform.Position;
                // Raises the test point 0.8 units above the enemy's origin so the ray aims at its
                // body rather than its feet.
                posEnemyBottom.y += 0.8f;
                // Each visible enemy overwrites DiscoveryEnemy, so the last visible one in query
                // order is kept.
                if (checkFindLookTarget(_Camera.GameObject.Transform.Position, posEnemyBottom) )
                {
                    DiscoveryEnemy = enemy;
                    inCamera = true;
                }
            }

            if (inCamera)
            {
                // While any enemy is visible the release timer keeps restarting, so fear cannot
                // end during sight.
                FearOffTimer.@set(_FearOffTime, false, TinyTimer.Mode.Up);

                // Fear turns on only after EnemyCameraInTimer, set to _EnemyCameraInTime, runs out
                // during continuous sight.
                if (EnemyCameraInTimer.isOver)
                {
                    IsFear = true;
                    setFearCondition();
                }
                else
                {
                    EnemyCameraInTimer.update();
                }
            }
            else
            {
                // Losing sight restarts the wait, so the wait time must pass in one unbroken
                // stretch.
                EnemyCameraInTimer.@set(_EnemyCameraInTime, false, TinyTimer.Mode.Up);

                if (DiscoveryEnemy)
                {
                    vec3 vec = DiscoveryEnemy.Transform.Position;

                    float dist = vector.distance(GameObject.Transform.Position, vec);

                    FearOffTimer.update();

                    //解除判定
                    if (dist > _FearOffDistance ||
                        FearOffTimer.isOver)
                    {
                        // Fear ends when the remembered enemy is more than _FearOffDistance (30)
                        // away or the release timer runs out.
                        setNormalCondition();
                        IsFear = false;
                        DiscoveryEnemy = null;
                    }
                }
                else
                {
                    // With no remembered enemy, fear ends once the release timer finishes.
                    if (IsFear && FearOffTimer.checkUpdate(false))
                    {
                        setNormalCondition();
                        IsFear = false;
                        DiscoveryEnemy = null;
                    }
                }
            }
        }

        /// <summary>
        /// 敵を見つけられるか？
        /// </summary>
        private bool checkFindLookTarget( vec3 origin, vec3 target)
        {

            vec3 direction = vector.normalize(target - origin);
            float distance = vector.distance(origin, target);
            float rayStep = 8.0f;
            float raySize = rayStep + 0.001f;
            
            vec3 baseOrigin = origin;
            // Casts overlapping 8.001-unit rays in 8-unit steps; for a distance of 20, it casts 0
            // to 8.001, then 8 to 16.001, then 16 to the target, and any hit returns false. A zero
            // distance casts no ray and returns true.
            for (float frame = 0.0f; frame < distance; )
            {
                vec3 castEnd = baseOrigin + direction * raySize;
                //最後のレイを飛ばす時はレイの終点を指定して、ループを抜けさせる
                if (frame + raySize > distance)
                {
                    castEnd = target;
                    frame = distance;
                }
                else
                {
                    frame += rayStep;
                }

                if (Collision.CollisionSystem.Instance.castRay(baseOrigin, castEnd, Collision.CollisionSystem.Filter.EffectCheckVision, false) == true)
                {
                    return false;
                }
                baseOrigin = origin + direction * frame;
            }

            return true;
        }

        /// <summary>
        /// HPによる条件変更.
        /// </summary>
        private void updateHealthCondition()
        {
            if(PlayerStatus == null)
            {
                return;
            }

            //条件更新
            bool isDying = PlayerStatus.isDying || PlayerStatus.isLArmCut;
            // A cut left arm counts as dying as well as the dying flag itself.
            if (isDying)
            {
                // The breath restarts only on a change between Fine and Dying, not on every
                // update.
                if (HealthCondition == HealthConditionEnum.Fine)
                {
                    HealthCondition = HealthConditionEnum.Dying;
                    requestRestartBreath();
                }
            }
            else
            {
                if (HealthCondition == HealthConditionEnum.Dying)
                {
                    HealthCondition = HealthConditionEnum.Fine;
                    requestRestartBreath();
                }
            }
        }

        #region フィールド

        /// <summary>
        /// 恐怖状態を解除する敵との距離
        /// </summary>
        [DataMember]
        float _FearOffDistance = 30.0f;

        /// <summary>
        /// カメラ.
        /// </summary>
        private via.Camera _Camera;

        /// <summary>
        /// 恐怖状態の解除猶予時間
        /// この時間内に敵を見なくなれば解除される
        /// </summary>
        [DataMember]
        float _FearOffTime = 10.0f;

        /// <summary>
        /// Release timer, restarted to _FearOffTime while an enemy is in view.
        /// </summary>
        TinyTimer FearOffTimer = new TinyTimer();

        /// <summary>
        /// 敵を認識した際の待機時間
        /// </summary>
        [DataMember]
        float _EnemyCameraInTime = 1.0f;

        /// <summary>
        /// Sight timer that must run out before fear turns on.
        /// </summary>
        TinyTimer EnemyCameraInTimer = new TinyTimer();

        /// <summary>
        /// 視線判定に成功した敵
        /// </summary>
        private GameObject DiscoveryEnemy;

        /// <summary>
        /// Set in doStart; while null, updateHealthCondition does nothing.
        /// </summary>
        IPlayerStatus PlayerStatus = null;

        /// <summary>
        /// 状態
        /// </summary>
        [DataMember, WwiseProperty]
        HealthConditionEnum HealthCondition = HealthConditionEnum.Fine;

        /// <summary>
        /// 恐怖状態.
        /// </summary>
        bool IsFear;
        #endregion
    }
}
