/*
 * Plays an upper-body override motion on an object while it is inside the area, and can forbid its
 * look-at during that time. Entering pushes an OverrideBaseAction into the configured slot. With
 * LoopTime above zero, update pops the action after LoopTime, waits StopTime, then pushes a fresh
 * one, repeating until the object leaves. Leaving clears both timers, pops the slot and lifts the
 * look-at ban. Components looked up on entry are cached per target object and reused by update and
 * exit.
 */
using System;
using via;
using via.attribute;
using via.navigation;
using via.physics;

namespace app
{
    public class Em2100AreaHitAction : app.AI.AIAreaHitAction
    {
        [via.attribute.DataMember]
        private OverrideParam _OverrideParam = new OverrideParam();

        [Serializable]
        public class OverrideParam
        {
            [Description("オーバーライドの優先（セリフより高くしたい場合はHighにする）")]
            public app.OverrideAction.Slot OverrideSlot = OverrideAction.Slot.Area;
            [Description("オーバーライドするモーションの指定")]
            public uint UpperBodyMotionID = 0;
            [Description("一回再生(ループしない)")]
            public bool IsPlayOnce = false;
            [Description("同時にルックアット禁止にするか")]
            public bool IsNoLookAt = false;

            /// <summary>
            /// LoopTime above zero enables the play and pause cycle, and StopTime is the pause
            /// between plays; e.g. LoopTime 3 with StopTime 2 plays for 3, pauses for 2, plays for
            /// 3 again, and so on.
            /// </summary>
            public float LoopTime = 0.0f;
            public float StopTime = 0.0f;

        }

        private via.GameObject _TargetObject;
        private OverrideActionController _OverrideActionController;
        private LookAtController LookAtController;
        private TinyTimer _LoopTimer = new TinyTimer();
        private TinyTimer _StopTimer = new TinyTimer();

        public override void actionInAreaHit(via.GameObject targetGameObject)
        {
            base.actionInAreaHit(targetGameObject);

            //ループタイマーをクリア
            _LoopTimer.clear();
            // Clearing both timers first keeps a cycle left from an earlier entry from popping or
            // pushing the new action.
            _StopTimer.clear();

            //デバッグでObjectを指定している場合とかにデバッグコマンドで指定したオブジェクトに差し替えられるようにしておく
            if(_TargetObject != targetGameObject)
            {
                _TargetObject = targetGameObject;
                _OverrideActionController = _TargetObject.getComponent<OverrideActionController>();
                LookAtController = _TargetObject.getComponent<LookAtController>();
            }

            OverrideAction action = createOverrideAction();
            if(action != null)
            {
                if(_OverrideActionController != null)
                {
                    _OverrideActionController.pushBaseAction(_OverrideParam.OverrideSlot, action);

                    //再生時間があったらループさせる。
                    if(_OverrideParam.LoopTime > 0.0f)
                    {
                        _LoopTimer.set(_OverrideParam.LoopTime, false, TinyTimer.Mode.Up);
                        _StopTimer.clear();
                    }
                }
            }

            // ルックアットを無効化
            if (LookAtController != null)
            {
                // With IsNoLookAt false this assignment also lifts a ban that was set earlier.
                LookAtController.forbidArea = _OverrideParam.IsNoLookAt;
            }
        }

        public override void actionOutAreaHit(via.GameObject targetGameObject)
        {
            base.actionOutAreaHit(targetGameObject);

            //ループタイマーをクリア
            _LoopTimer.clear();
            _StopTimer.clear();

            if(_OverrideActionController != null)
            {
                // The slot is popped whether or not the cycle currently has the action pushed.
                _OverrideActionController.popBaseAction(_OverrideParam.OverrideSlot);
            }

            // ルックアットを解除
            if (LookAtController != null)
            {
                LookAtController.forbidArea = false;
            }

        }

        public override void update()
        {
            base.update();

            // The timers only advance once an entry has found an OverrideActionController on the
            // object.
            if(_OverrideActionController != null)
            {
                _LoopTimer.update();
                _StopTimer.update();

                if (_LoopTimer.isSet == true)
                {
                    if(_LoopTimer.isOver == true)
                    {
                        _OverrideActionController.popBaseAction(_OverrideParam.OverrideSlot);
                        _LoopTimer.clear();

                        // With StopTime 0 the stop timer is never set, so after the first LoopTime
                        // the action stays popped until the object enters the area again.
                        if(_OverrideParam.StopTime > 0.0f)
                        {
                            _StopTimer.set(_OverrideParam.StopTime, false, TinyTimer.Mode.Up);
                        }
                    }
                }
                else
                {
                    // The loop timer was cleared when it ran out, so this branch handles the
                    // pause, and it pushes only once a stop timer that was set is over.
                    if (_StopTimer.isSet == true && _StopTimer.isOver == true)
                    {
                        OverrideAction action = createOverrideAction();

                        if(action != null)
                        {
                            _OverrideActionController.pushBaseAction(_OverrideParam.OverrideSlot, action);
                            _StopTimer.clear();

                            if (_OverrideParam.LoopTime > 0.0f)
                            {
                                _LoopTimer.set(_OverrideParam.LoopTime, false, TinyTimer.Mode.Up);
                            }
                        }
                    }
                }
            }
        }

        private OverrideAction createOverrideAction()
        {
            OverrideAction returnAction = null;
            // アニメーションオーバーライド

            returnAction
                = new OverrideBaseAction(
                    5, _OverrideParam.UpperBodyMotionID, 2, (_OverrideParam.IsPlayOnce == false));

            return returnAction;
        }



    }
}
