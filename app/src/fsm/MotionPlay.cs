/*
 * Switches a MotionFsm to a named state on one motion layer of a target object and, by default,
 * ends the action when that layer reports the end of its motion. The target comes from GameObjSet,
 * seeded with the owner (or a jack FSM's target) when IsOwnerObjSet is on, and update retries
 * setup until the target resolves. A transition event registered during setup can start the new
 * motion at the layer's earlier normalized time or at its mirror; end removes that event.
 */
using System;
using via;
using via.motion;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    [DisplayName("appFsm.MotionPlay")]
    [FsmDisplayName("MotionPlay StateName={StateName}")]
    [Description("MotionFSMのステートを指定してアニメーションを再生")]
    public class MotionPlay : via.fsm.Action
    {
        public enum AdjustStartFrameTypeEnum
        {
            None,
            [Description("現在のモーションフレームの正規時間で合わせる")]
            NormalizeTime,
            [Description("現在のモーションフレームの逆正規時間で合わせる")]
            ReverseNormalizeTime
        }

        [Description("MotionFsmステート名")]
        public string StateName;
        [Description("モーションのレイヤー番号"), NumberEdit(0, 255)]
        public int LayerNo = 0;
        [Description("開始フレーム調整")]
        public AdjustStartFrameTypeEnum AdjustStartFrameType = AdjustStartFrameTypeEnum.None;
        [Description("モーションの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd;

        [Description("対象オブジェクトにオーナーを使う")]
        [DataMember]
        private bool IsOwnerObjSet = true;
        [Description("対象オブジェクト")]
        public ObjectSet GameObjSet = new ObjectSet();

        [Description("補間パラメータ")]
        public MotionManager.MotionParam MotionParam = new MotionManager.MotionParam();

        /// <summary>
        /// Counts updates after setup; it is reset to 0 at the end of each setInit that resolves a
        /// target.
        /// </summary>
        private int FirstSkip = 0;
        private Motion Motion = null;
        private MotionFsm MotionFsm = null;
        private bool IsTransitionEnd;
        private float CurrentNormalizeTime;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }
        public override void update(ActionArg arg)
        {
            if (arg.DoneAction) return;

            if (GameObjSet.obj == null) setInit(arg);

            if (GameObjSet.obj != null)
            {
                // The first two updates after setup return early, so the end check first runs on
                // the third: FirstSkip goes from 0 to 1, then from 1 to 2, and at 2 checkEndMotion
                // is called.
                if (FirstSkip < 2) 
                { 
                    FirstSkip++; 
                    return; 
                }
                if (!NoWaitActionEnd)
                {
                    if (checkEndMotion())
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }

        public override void end(ActionArg arg)
        {
            // The event is removed and the references are dropped, so a later start registers the
            // callback again on whatever object it resolves.
            base.end(arg);
            if (Motion != null)
            {
                Motion.synchronizedRemoveTransitionEvent(adjustStartFrame);
                Motion = null;
            }
            MotionFsm = null;
        }

        private void setInit(ActionArg arg)
        {
            GameObject gobj = IsOwnerObjSet ? FsmUtil.getOwnerObject(arg) : null;  // 無ければnull

            // If ObjectSet.update reports failure, setup stops here without resetting FirstSkip or
            // ending the action, and update calls setInit again while obj is null.
            if (!GameObjSet.update(gobj)) return;

            Motion = GameObjSet.obj.getComponent<Motion>();
            MotionFsm = GameObjSet.obj.getComponent<MotionFsm>();
            // Both Motion and MotionFsm are needed to set the state. If either is missing, no
            // state is set, but FirstSkip is still reset and NoWaitActionEnd still ends the
            // action.
            if (Motion != null && MotionFsm != null)
            {
                Motion.synchronizedAddTransitionEvent(adjustStartFrame);
                IsTransitionEnd = false;
                TreeLayer tl = Motion.getLayerApp(LayerNo);
                if (tl != null)
                {
                    // Captured before setCurrentState, so adjustStartFrame can reuse the layer's
                    // position in the outgoing motion.
                    CurrentNormalizeTime = tl.NormalizeTime;
                }

                // CoreID selects the layer, so LayerNo, which the editor limits to 0–255, is cast
                // to uint.
                via.fsm.SetStateInfo setInfo = new SetStateInfo
                {
                    Name = StateName,
                    CoreID = (uint)LayerNo,
                    Immediate = false,
                    ForceExecute = true,
                    PassSelect = true
                };

                var param = MotionParam;
                MotionFsm.setCurrentState(setInfo, param.StartFrame, param.InterpFrame, param.InterpMode, param.InterpCurve);
            }

            FirstSkip = 0;

            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }

        private bool checkEndMotion()
        {
            // The Motion component is fetched again here instead of being taken from the cached
            // field.
            Motion motion = GameObjSet.obj.getComponent<Motion>();
            if (motion != null)
            {
                TreeLayer tl = motion.getLayerApp(LayerNo);
                if (tl != null)
                {
                    return tl.StateEndOfMotion;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on Motion's transition events. Only the first event on LayerNo after setup is acted
        /// on, because IsTransitionEnd is set before the None check.
        /// </summary>
        private void adjustStartFrame(uint layerIndex, TransitionState state)
        {
            if (LayerNo != layerIndex) return;

            if (IsTransitionEnd) return;
            IsTransitionEnd = true;

            if (AdjustStartFrameType == AdjustStartFrameTypeEnum.None) return;

            var tl = Motion.getLayerApp((int)layerIndex);
            if (tl != null)
            {
                switch (AdjustStartFrameType)
                {
                    case AdjustStartFrameTypeEnum.NormalizeTime:
                        {
                            // E.g. a saved time of 0.3 starts the next motion at 0.3 here and at
                            // 0.7 in the reverse case.
                            tl.NextStartNormalizeTime = CurrentNormalizeTime;
                            debug.traceLine("NextStartNormalizeTime:" + tl.NextStartNormalizeTime);
                        }
                        break;
                    case AdjustStartFrameTypeEnum.ReverseNormalizeTime:
                        {
                            tl.NextStartNormalizeTime = 1f - CurrentNormalizeTime;
                            debug.traceLine("NextStartNormalizeTime:" + tl.NextStartNormalizeTime);
                        }
                        break;
                }
            }
        }
    }
}
