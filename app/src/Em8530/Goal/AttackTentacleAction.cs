/*
 * Runs the attack tentacle through a ready phase and then an attack phase as one goal. Activation
 * asks the context to start the ready action code and starts two count-up timers. While the ready
 * timer runs, each tick asks the world blackboard for an attack permit. The ready timer advances
 * only on frames when the body is in camera view, and the out-of-camera timer advances otherwise.
 * When the ready time runs out, the attack code is requested and the permit returned. Success
 * follows once the attack action ends, and failure follows if the ready action is replaced or the
 * out-of-camera time runs out.
 */
using via;
using via.motion;
using app;
using app.AI;

namespace app.Em8530.Goal
{
    /// <summary>
    /// 触手攻撃アクション
    /// 準備、攻撃を一つのアクションで定義
    /// </summary>
    public class AttackTentacleAction : Base
    {
        private TinyTimer ReadyTimer = new TinyTimer();
        private float ReadyTime = 5.0f;
        private TinyTimer OutOfCameraTimer = new TinyTimer();
        private float OutOfCameraTime = 5.0f;
        /// <summary>
        /// Set on activation so the first process tick only clears it and returns, which keeps the
        /// ready-action check below from running on the same frame the request was sent.
        /// </summary>
        private bool IsWaitForRequest;

        public ActionCode ReadyActionCode { get; set; }
        public ActionCode AttackActionCode { get; set; }
        protected override void activateOwn()
        {
            base.activateOwn();

            Context.requestAttackTentacleAction(ReadyActionCode);
            ReadyTimer.set(ReadyTime, mode: TinyTimer.Mode.Up);
            OutOfCameraTimer.set(OutOfCameraTime, mode: TinyTimer.Mode.Up);
            IsWaitForRequest = true;
        }

        protected override bool processOwn()
        {
            if (IsWaitForRequest)
            {
                IsWaitForRequest = false;
                return false;
            }

            if (ReadyTimer.isMove)
            {
                AIWorldBlackBoard.Instance.requestAttackPermit(Context.GameObject, Context.Target, AttackPermitGroup.Group0);
                
                // The two timers never advance on the same tick: on-camera frames count toward the
                // attack, and off-camera frames count toward the 5-second failure limit.
                if (Context.isInCameraView())
                {
                    ReadyTimer.update();
                }
                else
                {
                    OutOfCameraTimer.update();
                }

                if (ReadyTimer.isOver)
                {
                    ReadyTimer.clear();
                    Context.requestAttackTentacleAction(AttackActionCode);
                    AIWorldBlackBoard.Instance.returnAttackPermit(Context.GameObject, Context.Target, AttackPermitReturnReason.Hitted);
                }

                if (!Context.isAttackTentacleCurrentAction(ReadyActionCode) || OutOfCameraTimer.isOver)
                {
                    sendFailEvent();
                    return true;
                }
                return false;
            }

            // Reached once the ready timer has been cleared; this also reports true when the
            // current action is no longer AttackActionCode, so an interrupted attack still ends
            // the goal with success.
            if (Context.isAttackTentacleActionEnd(AttackActionCode))
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // The permit is returned here as well, so a goal that ends during the ready phase
            // releases it too.
            AIWorldBlackBoard.Instance.returnAttackPermit(Context.GameObject, Context.Target, AttackPermitReturnReason.Hitted);
        }

    }
}
