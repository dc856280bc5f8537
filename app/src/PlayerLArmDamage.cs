/*
 * Tracks the player's left-arm cut and hemostasis state and drives the upper-body motions played
 * while the arm is damaged. Outside callers use the notify methods to swap the left hand mesh to
 * its cut state and set lArmCondition; notifyLArmCut also stops the cut timeline and counts the
 * cut. doAwake creates the cut timeline from its prefab as a child of the player and gathers
 * components. doStart then registers six motion tag handlers. Each handler sets actionID when its
 * motion is entered, resets it to Unknown on exit, and each frame reads PlayerStatus to request
 * the next motion.
 */
using System;


using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// Playerの左腕の切断・止血動作のビヘイビア
    /// </summary>
    [UpdateOrder(20)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerLArmDamage : PlayerBase
    {
        #region プロパティ
        /// モーションID
        /// 左腕の切断・止血用モーションステート
        public PlayerDefine.UpperActionID actionID { get; private set; }
        /// 切断・止血待機の１フレーム目。切断アニメーションから説明書見ている瞬間をそのまま切らずに補間させるためのフラグ
        public bool isReadyStart { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyStart; } }
        /// 切断・止血待機。説明書見ている
        public bool isReadyIdle { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyIdle; } }

        /// 特殊待機
        public bool isReadyIdleSp { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyIdleSp; } }

        /// 切断・止血待機。移動モーション
        public bool isReadyMove { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyMove; } }
        /// 切断・止血待機。走りモーション
        public bool isReadyJogStart { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyJogStart; } }
        /// 切断・止血待機。走りモーションの後
        public bool isReadyJogEnd { get { return actionID == PlayerDefine.UpperActionID.LArmDamageReadyJogEnd; } }

        /// 特殊待機モーションを再生するまでの時間（秒）
        [Description("特殊待機モーションを再生するまでの時間（秒）")]
        [DataMember]
        private float IdleSpInterval = 10.0f;
        /// 特殊待機時間のランダム幅
        [DataMember]
        [Description("特殊待機モーションを再生するまでの時間のランダム幅（秒）")]
        private float IdleSpIntervalRandom = 5.0f;
        /// 腕の切断・止血の状態
        public PlayerDefine.LArmCondition lArmCondition { get; private set; }


        /// 左腕切断用タイムラインが再生中か
        public bool isLArmCutTimelinePlaying { get { return LArmCutTimeline != null && LArmCutTimeline.PlayState == via.timeline.PlayState.PLAY; } }
        #endregion プロパティ

        #region 変数

        /// 構成要素
        /// プレイヤーステータスへの参照
        private IPlayerStatus PlayerStatus;
        /// カメラ
        private PlayerCamera PlayerCamera;
        /// プレイヤーメッシュコントローラ
        private PlayerMeshController PlayerMeshController;
        /// 左腕切断用カットシーン
        [DataMember]
        [DisplayName("左腕切断用タイムラインのプレハブ")]
        private Prefab LArmCutTimelinePrefab;
        /// 左腕切断用タイムライン
        private via.timeline.Timeline LArmCutTimeline;

        /// 定数
        /// 切断から説明書を見るモーションへの遷移フレーム
        private const float ReadyInterpolationFrame = 20.0f;
        #endregion 変数

        #region 公開メソッド
        /// <summary>
        /// 左腕切断通知
        /// </summary>
        public void notifyLArmCut()
        {
            // The guard makes the cut side effects happen once per transition: while the condition
            // is already Hemostasis, further calls do nothing. After notifyLArmHemostasisEnd sets
            // HemostasisEnd, a later call runs them again.
            if (lArmCondition != PlayerDefine.LArmCondition.Hemostasis)
            {
                //左手部分のみ切断メッシュに変更
                if(PlayerMeshController != null)
                {
                    // The mesh swap is skipped when no PlayerMeshController was found on the
                    // object, but the condition still changes below.
                    PlayerMeshController.changeLHandPartsState(PlayerMeshController.LHandPartsState.LHandCut);
                }
                //左腕切断用のタイムライン停止
                if (LArmCutTimeline != null)
                {
                    // The timeline is only present when doAwake could instantiate the prefab;
                    // otherwise there is nothing to stop.
                    LArmCutTimeline.PlayState = via.timeline.PlayState.STOP;
                }
                //左腕切断回数計測
                if (Telemetry.Instance != null)
            {
                // Counting sits inside the guard, so each cut is counted once however many times
                // this is called.
                Telemetry.Instance.addCountOthers(Telemetry.OtherCountType.CountOfCutPlayerArms);
            }
                //左腕の切断状態にする
                lArmCondition = PlayerDefine.LArmCondition.Hemostasis;
            }
        }

        /// <summary>
        /// 左腕切断後通知
        /// </summary>
        public void notifyLArmCutAfter()
        {
            //左手部分のみ切断メッシュに変更
            if (PlayerMeshController != null)
            {
                // Unlike notifyLArmCut, this sets the cut mesh and the Hemostasis state
                // unconditionally, without stopping the timeline or counting telemetry.
                PlayerMeshController.changeLHandPartsState(PlayerMeshController.LHandPartsState.LHandCut);
            }
            //左腕の切断状態にする
            lArmCondition = PlayerDefine.LArmCondition.Hemostasis;
        }

        /// <summary>
        /// 左腕止血終了要求
        /// </summary>
        public void notifyLArmHemostasisEnd()
        {
            //左手部分のみ切断メッシュに変更
            if (PlayerMeshController != null)
            {
                // Ending hemostasis keeps the cut hand mesh; only the condition changes, to
                // HemostasisEnd.
                PlayerMeshController.changeLHandPartsState(PlayerMeshController.LHandPartsState.LHandCut);
            }
            //左腕の止血終了状態にする
            lArmCondition = PlayerDefine.LArmCondition.HemostasisEnd;
        }
        #endregion 公開メソッド

        #region モーションハンドラ
        /// <summary>
        /// Handler for the first ready frame after the cut. It lets the cut animation blend into
        /// the ready pose instead of snapping to it.
        /// </summary>
        private void processReadyStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageReadyStart);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                // Setting actionID on enter is what makes isReadyStart read true while this motion
                // plays.
                actionID = PlayerDefine.UpperActionID.LArmDamageReadyStart;
            };
            // Runs every frame while the tag is active. Without hemostasis it returns to the
            // two-handed motion; with hemostasis it waits for running or the motion's end before
            // moving on to the ready loop.
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //切断状態の場合
                if (PlayerStatus.isLArmHemostasis == false)
                {
                    // While not yet in hemostasis the arm drops back to the two-handed motion,
                    // with a 20-frame linear blend.
                    requestMotion("Hands.LArmDamageToHands", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
                else
                {
                    //動き検知時は移動に変更
                    if(PlayerStatus.IsMoveRun)
                    {
                        // This handler tests IsMoveRun, while the other handlers test IsMove.
                        requestMotion("LArmDamage.Ready", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                    //モーション終了時、移動に変更
                    else if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("LArmDamage.Ready", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                }
            };
            // Resetting to Unknown on exit keeps every is* property false once the player leaves
            // this motion.
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Handler for the start of hemostasis. When that motion finishes it chains into
        /// ReadyStart, and on exit it records the Hemostasis condition.
        /// </summary>
        private void processHemostasisStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageHemostasisStart);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.LArmDamageHemostasisStart;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    // ReadyStart's own handler then carries the flow on to LArmDamage.Ready.
                    requestMotion("LArmDamage.ReadyStart", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                // The condition is set on exit, so it becomes Hemostasis even if the motion is
                // left before it ends.
                lArmCondition = PlayerDefine.LArmCondition.Hemostasis;
            };
        }

        private void processReadyIdle(MotionDelegate.AddTagHandlerParam param)
        {
            // One timer is created per registration and captured by the closures below, so every
            // entry into ReadyIdle shares it and resets it in LateEnter.
            TinyTimer readyIdleSpTimer = new TinyTimer();
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageReadyIdle);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                // The special idle delay is IdleSpInterval plus IdleSpIntervalRandom times genF32;
                // with the defaults and genF32 returning 0.5, the wait is 10 + 5 × 0.5 = 12.5
                // seconds.
                actionID = PlayerDefine.UpperActionID.LArmDamageReadyIdle;

                //タイマー初期化
                readyIdleSpTimer.set(IdleSpInterval + IdleSpIntervalRandom * via.random.genF32(), false, TinyTimer.Mode.Up);
            };
            // The timer is updated before any branch, so it keeps counting even on frames that
            // return early.
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //特殊待機用タイマー更新
                readyIdleSpTimer.update();

                //切断状態の場合下がる（ちょうちん運び）
                if (PlayerStatus.isLArmHemostasis == false)
                {
                    requestMotion("Hands.LArmDamageToHands", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
                //止血状態の場合
                else
                {
                    //アイテム使用できる場合、アイテム使用中に変更
                    if (checkUseItemHelper())
                    {
                        // Item use is checked first, so it wins over raising the weapon and over
                        // the special idle.
                        return;
                    }

                    //武器かまえモーション遷移処理
                    if (checkDownWeaponStartHelper())
                    {
                        // The weapon check only runs when no item was used this frame.
                        return;
                    }

                    //特殊待機時間が経過したら特殊待機モーションに変更
                    if (readyIdleSpTimer.isOver)
                    {
                        // The special idle is only reached while the arm is in hemostasis and
                        // neither an item nor the weapon took over this frame.
                        requestMotion("LArmDamage.ReadyIdleSp", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Handler for the special idle. It accepts the same item and weapon inputs as the normal
        /// idle and falls back to the ready loop.
        /// </summary>
        private void processReadyIdleSp(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageReadyIdleSp);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.LArmDamageReadyIdleSp;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //切断状態の場合下がる（ちょうちん運び）
                if (PlayerStatus.isLArmHemostasis == false)
                {
                    requestMotion("Hands.LArmDamageToHands", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
                else
                {
                    //アイテム使用、武器かまえは待機と同じく受け付ける
                    if (checkUseItemHelper() || checkDownWeaponStartHelper())
                    {
                        // The || short-circuits, so the weapon check runs only when tryUseItem
                        // returned false.
                        return;
                    }

                    // The motion controller leaves this motion alone when the body moves, so
                    // movement or the motion's end leads back to the ready wait here.
                    if (PlayerStatus.IsMove || isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("LArmDamage.Ready", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }


        /// <summary>
        /// Handler for moving while ready. In hemostasis it only tries item use and requests no
        /// motion of its own.
        /// </summary>
        private void processReadyMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageReadyMove);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.LArmDamageReadyMove;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //切断状態の場合下がる（ちょうちん運び）
                if (PlayerStatus.isLArmHemostasis == false)
                {
                    // The return value of checkUseItemHelper is not needed in the other branch,
                    // since nothing follows the check there.
                    requestMotion("Hands.LArmDamageToHands", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
                else
                {
                    //アイテム使用できる場合、アイテム使用中に変更
                    checkUseItemHelper();
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Handler for the end of a jog while ready. It goes back to LArmDamage.Ready on movement
        /// or when the motion ends.
        /// </summary>
        private void processReadyJogEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LArmDamageReadyJogEnd);
            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.LArmDamageReadyJogEnd;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                //切断状態の場合下がる（ちょうちん運び）
                if (PlayerStatus.isLArmHemostasis == false)
                {
                    requestMotion("Hands.LArmDamageToHands", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                }
                else
                {
                    //動き検知時は移動に変更
                    if (PlayerStatus.IsMove)
                    {
                        requestMotion("LArmDamage.Ready", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                    //モーション終了時、移動に変更
                    else if (isMotionEnd(arg.LayerIndex))
                    {
                        requestMotion("LArmDamage.Ready", 1u, 0.0f, ReadyInterpolationFrame, InterpolationMode.LINEAR, InterpolationCurve.SLERP);
                    }
                }
            };
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }
        #endregion モーションハンドラ

        #region プレイベート処理

        /// <summary>
        /// アイテムをチェックして使用する
        /// </summary>
        private bool checkUseItemHelper()
        {
            //止血回復実行（アイテムをチェックして使用する
            PlayerWeaponChange playerWeapon = GameObject.getComponent<PlayerWeaponChange>();
            // Returns false when the object has no PlayerWeaponChange; otherwise it returns
            // whatever tryUseItem reports.
            if (playerWeapon != null && playerWeapon.tryUseItem())
            {
                return true;
            }

            return false;
        }

        #endregion プレイベート処理

        #region リファクタリング
        /// <summary>
        /// 起動時
        /// </summary>
        protected override void doAwake()
        {
            // The base runs first so shared setup is in place before the timeline and components
            // are set up.
            base.doAwake();

            //左腕切断用タイムラインをインスタンス
            if (LArmCutTimelinePrefab != null && LArmCutTimelinePrefab.Valid)
            {
                // The timeline object is created at the player's current position and then
                // parented to the player.
                GameObject createdTimelineObj = LArmCutTimelinePrefab.instantiate(GameObject.Transform.Position);
                if (createdTimelineObj != null)
                {
                    app.Util.connectParent(GameObject, createdTimelineObj, false);
                    // LArmCutTimeline stays null if the prefab is missing or invalid, or if
                    // instantiation fails. isLArmCutTimelinePlaying and notifyLArmCut both allow
                    // for that.
                    LArmCutTimeline = createdTimelineObj.getComponent<via.timeline.Timeline>();
                }
            }

            // Components are gathered in doAwake, before doStart registers the handlers that read
            // PlayerStatus.
            gatherComponents();
        }

        /// <summary>
        /// 開始
        /// </summary>
        protected override void doStart()
        {
            // All six tag handlers are registered in one call; each one adds its tag and its
            // enter, run and exit callbacks to the param it is given.
            base.doStart();
            //モーションデリゲート
            registerMotionDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[]{
                    processReadyStart,
                    processHemostasisStart,
                    processReadyIdle,
                    processReadyIdleSp,
                    processReadyMove,
                    processReadyJogEnd,
            });
        }

        /// <summary>
        /// 破棄前処理
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // References are dropped on destroy; the notify methods check PlayerMeshController for
            // null before using it.
            releaseComponents();
        }

        void gatherComponents()
        {
            // PlayerStatus is looked up through app.Util rather than getComponent, unlike the
            // other two references.
            PlayerStatus = app.Util.getCharacterStatus<IPlayerStatus>(GameObject);
            PlayerCamera = GameObject.getComponent<PlayerCamera>();
            PlayerMeshController = GameObject.getComponent<PlayerMeshController>();
        }

        void releaseComponents()
        {
            PlayerStatus = null;
            PlayerCamera = null;
            PlayerMeshController = null;
        }
        #endregion リファクタリング
    }
}
