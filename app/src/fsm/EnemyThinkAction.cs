/*
 * Base FSM action that hands an enemy a think-action order or clears its event action, then
 * reports its end to the game flow. start captures the owner's flow hash and prepares the order
 * set; startCore fetches the enemy's order and status interfaces and submits or clears; update,
 * once startLoop reports ready, waits for success or cancelability; end unhooks the callback and
 * notifies GameFlowFsmManager.
 */
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;
using app;
using app.AI;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPCの行動決定
    /// </summary>
    public abstract class EnemyThinkAction : EnemyThink
    {
        /// <summary>
        /// 命令のタイプ
        /// </summary>
        public enum ActionOrderType
        {
            /// <summary>
            /// Submits SetParam.ActionSet to the enemy and, unless told otherwise, waits for its
            /// success callback.
            /// </summary>
            ActionSet,
            /// <summary>
            /// Clears the enemy's current event action, either at once or once the enemy reports
            /// the action cancelable.
            /// </summary>
            ActionEnd,
        }

        public class ActionSetParam
        {
            [Description("セットするアクション")]
            public AIThinkActionOrderSet ActionSet = new AIThinkActionOrderSet();

            [Description("アクション終了を待たずに終了")]
            public bool NoWaitActionEnd;
        }

        public class ActionEndParam
        {
            /// <summary>
            /// When true, clearing is deferred to update until the enemy status reports
            /// IsActionCancelable or no status exists.
            /// </summary>
            public bool WaitCancelable;
        }

        /// <summary>
        /// Sentinel meaning no flow hash was captured; end sends no flow notification while
        /// FlowHash holds it.
        /// </summary>
        private const uint InvalidFlowHash = 0xFFFFFFFF;

        [Description("命令タイプ")]
        public ActionOrderType OrderType;

        public ActionSetParam SetParam = new ActionSetParam();
        public ActionEndParam EndParam = new ActionEndParam();

        private uint FlowHash = InvalidFlowHash;
        AIThinkOrderSetBase.Handle Handle;
        /// <summary>
        /// Set by onSuccess through the handle's SuccessHandler and reset in end.
        /// </summary>
        bool IsSuccess;

        IEnemyOrder EnemyOrder;
        IEnemyStatus EnemyStatus;

        public override void start(ActionArg arg)
        {
            base.start(arg);

            ActiveControlBase ActiveBase
                = arg.OwnerGameObject.getComponent<ActiveControlBase>();
            if (ActiveBase != null)
            {
                // Only an owner carrying ActiveControlBase gets the flow notification sent in end.
                FlowHash = ActiveBase.FlowHash;
            }
            SetParam.ActionSet.setup(arg.OwnerGameObject);

            VariablesHub = GameManager.getUserVariablesHub(arg);
        }

        public override void update(ActionArg arg)
        {
            base.update(arg);
            // Order handling waits until the base startLoop returns true.
            if (!startLoop(arg)) return;

            switch (OrderType)
            {
                case ActionOrderType.ActionSet:
                    if (IsSuccess)
                    {
                        arg.notifyActionEnd();
                    }
                    break;
                case ActionOrderType.ActionEnd:
                    if (EndParam.WaitCancelable)
                    {
                        // A missing status counts as cancelable, so the clear is not held back by
                        // it.
                        if (EnemyStatus == null || EnemyStatus.IsActionCancelable)
                        {
                            EnemyOrder.clearEventAction();
                            arg.notifyActionEnd();
                        }
                    }
                    break;
            }
        }

        public override void end(ActionArg arg)
        {
            base.end(arg);
            switch (OrderType)
            {
                case ActionOrderType.ActionSet:
                    if (Handle != null)
                    {
                        // Unhooked so a success raised after this action ends cannot set IsSuccess
                        // for a later run.
                        Handle.SuccessHandler -= onSuccess;
                        Handle = null;
                    }
                    break;
                case ActionOrderType.ActionEnd:
                    break;
            }
            // Reset so the next run of this action starts waiting afresh.
            IsSuccess = false;

            if (FlowHash != InvalidFlowHash && GameFlowFsmManager.Instance != null)
            {
                GameFlowFsmManager.Instance.sendEventEnded(FlowHash);
                debug.infoLine("NpcAction End : Send FlowHash");
            }
        }

        /// <summary>
        /// Does nothing when gameObj is null or carries no IEnemyOrder.
        /// </summary>
        protected override void startCore(ActionArg arg)
        {
            if (gameObj != null)
            {
                EnemyOrder  = Util.getCharacterOrder<IEnemyOrder>(gameObj);
                EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(gameObj);

                if (EnemyOrder != null)
                {
                    switch (OrderType)
                    {
                        case ActionOrderType.ActionSet:
                            Handle = EnemyOrder.requestThinkAction(SetParam.ActionSet);
                            if (Handle != null)
                            {
                                // Only a set with hasResult gets the success handler hooked;
                                // without a result there is nothing to wait for, so the action
                                // ends at once.
                                if (SetParam.ActionSet.hasResult)
                                {
                                    Handle.SuccessHandler += onSuccess;
                                }
                                else
                                {
                                    arg.notifyActionEnd();
                                }
                            }

                            // Applies even when the request returned no handle; without it, such a
                            // request leaves the action running.
                            if (SetParam.NoWaitActionEnd)
                            {
                                arg.notifyActionEnd();
                            }
                            break;
                        case ActionOrderType.ActionEnd:
                            if (!EndParam.WaitCancelable)
                            {
                                EnemyOrder.clearEventAction();
                                arg.notifyActionEnd();
                            }
                            break;
                    }
                }
            }
        }

        private void onSuccess(GameObject sender)
        {
            IsSuccess = true;
        }
    }
}
