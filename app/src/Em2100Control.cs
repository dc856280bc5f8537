/*
 * Extends the walk-adjusting NPC behavior with motion-tag handling for Em2100. doAwake makes sure
 * the object has an Em2100Order and a GameEventActionController, creating each one if absent, so
 * doStart can register a process on the latter. Two motion tags turn a flag on and off, and while
 * the flag is on doUpdate requests the PressLarge collider set on every update. A third tag drives
 * a game event that ends when the motion finishes or a global flag allows cancelling, and its exit
 * sets another global flag.
 */
using via;
using via.motion;
using via.physics;

namespace app
{
    public class Em2100Control : NpcWalkAdjustControl
    {
        // モーションタグのハッシュ値
        private static class MotionTagHash
        {
            public static readonly uint MiaWakeUp = MotionDelegate.makeHash("MiaWakeUp");
            public static readonly uint PressLargeON = MotionDelegate.makeHash("PressLargeON");
            public static readonly uint PressLargeOFF = MotionDelegate.makeHash("PressLargeOFF");
        }

        public static class FlagName
        {
            public static readonly string Mia_WalkCancelable = "Mia_WalkCancelable";
            public static readonly string Mia_WakeUpEnd = "Mia_WakeUpEnd";
            public static readonly string Mia_WalkStart = "Mia_WalkStart";
        }

        private Motion Motion;
        private MotionManager MotionManager;
        private RequestSetCollider RequestSetCollider;

        private GameEventActionController GameEventActionController;

        private bool IsPressLargeEnable;

        /// <summary>
        /// These values are cast to uint and passed to registerRequestSet as the request set index.
        /// </summary>
        private enum RequestSetColliderIndex
        {
            PressMain = 0,
            PressLarge = 1,
        }


        protected override void doAwake()
        {
            base.doAwake();
            
            var Order = GameObject.getSameComponent<Em2100Order>();
            
            if (Order == null)
            {
                GameObject.createComponent<Em2100Order>();
            }

            // GEAコントローラー
            GameEventActionController = GameObject.getSameComponent<GameEventActionController>();
            if (GameEventActionController == null)
            {
                GameEventActionController = GameObject.createComponent<GameEventActionController>();
            }
        }

        protected override void doStart()
        {
            // The base start registers the WalkAdj tag on the same MotionManager before the
            // handlers below are added.
            base.doStart();

            MotionManager = GameObject.getComponent<MotionManager>();
            if (MotionManager != null)
            {
                // 足の補間をＯＦＦにする
                MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_Root, 0f, 0f, false);

                MotionManager.addOwnerDelegates(registerWalkStartProcess, registerWalkEndProcess);
                MotionManager.prepareForReference();
            }

            RequestSetCollider = GameObject.getComponent<RequestSetCollider>();


            // Collision starts without the large press set until a PressLargeON tag is entered.
            IsPressLargeEnable = false;
            Motion = GameObject.getComponent<Motion>();

            GameEventActionController.addProcess(registerMiaWakeUpProcess_ForGameEventActionController);
        }


        protected override void doUpdate()
        {
            base.doUpdate();

            if (IsPressLargeEnable == true && RequestSetCollider != null)
            {
                // The set is registered again on each update while the flag holds, not once when
                // the tag is entered.
                RequestSetCollider.registerRequestSet((uint)RequestSetColliderIndex.PressLarge);
            }

        }


        /// <summary>
        /// ミアを倒して寝かせるモーションのイベントアクションフローに入る処理を追加
        /// </summary>
        private void registerMiaWakeUpProcess_ForGameEventActionController(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTagHash.MiaWakeUp);

            param.Run = arg =>
            {
                // モーションが終了したらイベント終了
                if(MotionManager.isMotionEnd(arg.LayerIndex) == true)
                {
                    // Either condition marks the event as ended, and both are checked on each run
                    // of the tag.
                    GameEventActionController.isEventEnd = true;
                }

                if (GameManager.getFsmGlobalBoolValue(FlagName.Mia_WalkCancelable))
                {
                    GameEventActionController.isEventEnd = true;
                }
            };

            param.Exit = arg =>
            {
                // Exit publishes completion through the FSM global flag Mia_WakeUpEnd.
                GameManager.setFsmGlobalBoolValue(FlagName.Mia_WakeUpEnd, true);
            };
        }


        /// <summary>
        /// 歩きをスタートさせるモーションタグ登録
        /// </summary>
        private void registerWalkStartProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTagHash.PressLargeON);

            param.Enter = arg =>
            {
                // Set on entering PressLargeON and cleared only on leaving PressLargeOFF, so the
                // large set stays requested for the stretch of motion between the two tags.
                IsPressLargeEnable = true;
            };
        }

        /// <summary>
        /// 歩きを終了するモーションタグ登録
        /// </summary>
        private void registerWalkEndProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTagHash.PressLargeOFF);

            param.Exit = arg =>
            {
                IsPressLargeEnable = false;
            };
        }

    }
}
