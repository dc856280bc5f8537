/*
 * Shared on/off logic for a hand IK process, built around a blend ratio MyTransition that ramps
 * linearly between TransitionMin and TransitionMax over a set time. setActivation records the
 * wanted state and calls the virtual hooks. A derived lateUpdate, as in the left-hand process,
 * then calls updateTransition each frame. That method compares the previous IsConstraint with
 * IsActive to start an up or down ramp, advances the ramp by the frame's elapsed seconds, and
 * stores IsConstraint for the next frame. Subclasses supply IsConstraint and apply MyTransition to
 * their limb constraint.
 */
using via;
using via.attribute;

using static via.math;

namespace app.Em3000.IK
{
    // 共通基底クラス
    internal class ProcessBase
    {
        //! 状態遷移.
        protected enum TransitionChangeState
        {
            INVALID = -1,   //!< 不正値
            None,               //!< IK制御なし
            Up,                 //!< IK制御 => あり
            Down,               //!< IK制御 => なし

            SUM,                //!< 総数
        }

        //---------------------------------------------------------------
        // protected変数
        protected float TransitionMin       = 0;    // ローカルミン
        protected float TransitionMax       = 1;    // ローカルマックス
        /// <summary>
        /// Default ramp time in seconds, used when setActivation gets no time or a negative one.
        /// Subclasses replace it from their parameters at setup.
        /// </summary>
        protected float MyTransitionChangeTimeDefault = 0.1f;
        protected string MyTargetObjectJointName = "";
        protected vec3 MyOffset = vec3.Zero;
        protected vec3 MyAngle = vec3.Zero;
        protected float MyTransitionChangeTime = 0.1f;
        protected bool MyIsActive;
        protected Humanoid.LimbConstraint MyLimbConstraint;
        protected Humanoid.LimbType MyCharacterJointType;
        protected float  MyTransition;
        protected float  MyTargetTransition;
        protected float  MyStartTransition;
        protected float  MyDistTransition;
        protected float  MyTime;
        /// <summary>
        /// IsConstraint as sampled at the end of the last updateTransition;
        /// isChangeIsLimbConstraint compares it with IsActive to detect a change.
        /// </summary>
        protected bool   MyOldIsLimbConstraint;
        protected TransitionChangeState MyChangeState;
        protected virtual bool IsConstraint { get { return false; } }    // 外部からの強制IK切りかえインターフェース
        [IgnoreDataMember]
        internal bool IsActive { get { return MyIsActive; } set { MyIsActive = value; } }
        protected Em8000HandIKController MyController;

        //---------------------------------------------------------------
        // internal関数
        internal virtual void update() { }
        internal virtual void lateUpdate() { }
        internal void setActivation(bool activation)
        {
            setActivation(activation, MyTransitionChangeTimeDefault);
        }
        internal void setActivation(bool activation, float time)
        {
            // Repeated calls with the same value return here without touching the ramp time or
            // calling the hooks, so a caller can safely call this every frame.
            if (IsActive == activation)
            {
                return;
            }
            IsActive = activation;

            // Zero counts as a valid time and makes the next ramp finish on its first step; only
            // negative values fall back to the default.
            if (time >= 0)
            {
                MyTransitionChangeTime = time;
            }
            else
            {
                MyTransitionChangeTime = MyTransitionChangeTimeDefault;
            }

            if (IsActive)
            {
                setActiveProcess();
            }
            else
            {
                setDeactivateProcess();
            }
        }

        protected virtual void setActiveProcess()
        {
            return;
        }

        protected virtual void setDeactivateProcess()
        {
            return;
        }

        internal virtual void doDelete()
        {
            IsActive = false;
            MyController = null;
            MyLimbConstraint = null;
        }

        //---------------------------------------------------------------
        // protected関数

        // 徐々に0.0か1.0に寄せていく処理
        protected void updateTransition()
        {
            // The state handler may start a new ramp from the current ratio before that ratio is
            // advanced. A reversal mid-ramp therefore continues from the present value instead of
            // jumping.
            switch (MyChangeState)
            {
                case TransitionChangeState.None:   process_None(); break;
                case TransitionChangeState.Up:     process_Up(); break;
                case TransitionChangeState.Down:   process_Down(); break;
                default:
                    via.debug.errorLine("[Em8000IKController][updateTransition]wrong case in switch( MyChangeState):" + MyChangeState);
                    break;
            }

            doChangeTransition();

            // 前回IK制御あり「かどうか」を記憶しておく
            MyOldIsLimbConstraint = IsConstraint;
            
        }

        // 現在の状態からIK制御ありか「あったか」を判定する
        protected bool isChangeIsLimbConstraint()
        {
            // True when IsActive differs from the IsConstraint value stored on the previous frame.
            return MyOldIsLimbConstraint == IsActive ? false : true;
        }

        protected void process_None()
        {
            if (isChangeIsLimbConstraint() == false) return;
            // IK制御状況が変わっていれば(IK制御なし => IK制御あり) or (IK制御あり => IK制御なし)に遷移する.
            // 前回IK制御があった場合, 今回IK制御がないのでIK制御なしへ変化する.
            if (MyOldIsLimbConstraint)
            {
                setupTransitionDown();
            }
            else
            {
                setupTransitionUp();
            }
        }

        protected void process_Up()
        {
            if (isChangeIsLimbConstraint() == false) return;
            // IK制御解除
            setupTransitionDown();
        }

        protected void process_Down()
        {
            if (isChangeIsLimbConstraint() == false) return;
            // IK制御オン
            setupTransitionUp();
        }

        // IK制御オンオフを適切に追従させるように進行度を算出する。下記のかんじ。
        // IK制御オフ -> オンの場合, ブレンド率のダイヤルを右にあげていく0.0 -> 1.0へ
        // IK制御オン -> オフの場合, ブレンド率のダイヤルを左にさげていく1.0 -> 0.0へ
        //---------------------------------------------------------------
        protected void setupTransitionUp()
        {
            // Example: the ratio is at 0.3 partway down and is switched back on with TransitionMax
            // 1. Start is 0.3, distance is 0.7 and the timer resets, so the ramp covers only the
            // remaining 0.7 over the full change time.
            MyStartTransition = MyTransition;
            MyTargetTransition = TransitionMax;
            MyDistTransition = MyTargetTransition - MyStartTransition;
            MyTime = 0;
            MyChangeState = TransitionChangeState.Up;
        }

        protected void setupTransitionDown()
        {
            MyStartTransition = MyTransition;
            MyTargetTransition = TransitionMin;
            MyDistTransition = MyTargetTransition - MyStartTransition;
            MyTime = 0;
            MyChangeState = TransitionChangeState.Down;
        }

        protected float calcTimeRate()
        {
            float rate = 0;
            // A non-positive change time gives rate 1, so the ratio jumps straight to its target;
            // this also avoids dividing by zero.
            if (MyTransitionChangeTime <= 0 || MyTime < 0)
            {
                rate = 1.0f;    // メモ: マイナスならMyTransitionChangeTime未満扱い.(ただし 0.0ではなく1.0扱い)
            }
            else
            {
                // Example: MyTime 0.25 with a change time of 0.5 gives 0.5; the clamp holds frames
                // that overshoot at 1.
                rate = MyTime / MyTransitionChangeTime;
                if (rate > 1.0f)
                    rate = 1.0f;
            }

            return rate;
        }

        protected bool isReachTransitionChangeTime()
        {
            return (MyTransitionChangeTime <= MyTime);
        }

        protected void doChangeTransition()
        {
            switch (MyChangeState)
            {
                case TransitionChangeState.Up:
                case TransitionChangeState.Down:
                    {
                        // Time advances by the frame's elapsed seconds before the rate is
                        // computed, so the first frame of a ramp already moves the ratio.
                        MyTime += via.Application.ElapsedSecond;

                        // TotalTransitionChangeTime秒かけてMyTargetに徐々に向かわせるのが目的。
                        float TimeRate = calcTimeRate();
                        // Example: start 0.2, distance 0.8, change time 0.5; after 0.25 s the
                        // ratio is 0.2 + 0.8 × 0.5 = 0.6.
                        MyTransition = MyStartTransition + MyDistTransition * TimeRate;
                        if (isReachTransitionChangeTime())
                        {
                            // 終了
                            MyTransition = MyTargetTransition;
                            MyDistTransition = 0;
                            MyTargetTransition = 0;
                            MyTime = 0;
                            MyChangeState = TransitionChangeState.None;
                        }
                    }
                    break;

                case TransitionChangeState.None:
                    break;

                default:
                    via.debug.errorLine("[Em8000IKController][doChangeTransition]wrong case in switch( MyChangeState):" + MyChangeState);
                    break;
            }
        }
    }
}
