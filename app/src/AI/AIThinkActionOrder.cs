/*
 * Keeps one active action order for an owner object. requestOrder looks up the named event action
 * in the owner's container. It then picks a watch or approach target from the order parameters and
 * writes the action's start position and angle into that target's offsets. Last it replaces the
 * current order and returns a handle. setup must run first, since it finds the container; without
 * one, requestOrder returns null. AIThinkActionOrderSet carries the parameters and always reports
 * that it has a result.
 */
using via.attribute;

namespace app.AI
{
    public class AIThinkActionOrder:AIThinkOrderBase
    {
        /// <summary>
        /// アクション指示の結果が有効かどうか
        /// </summary>
        public override bool isValid
        {
            get
            {
                // The order counts as valid only if its parameters are valid, an event action was
                // resolved, and the base check passes.
                if ( !OrderSet.ActionParam.isValid)
                {
                    return false;
                }
                if( this.EventAction == null)
                {
                    return false;
                }
                return base.isValid;
            }
        }

        public GameEventAction eventAction
        {
            get
            {
                return this.EventAction;
            }
        }

        /// <summary>
        /// A shared sentinel, so OrderSet is never null, even after clearOrder. It is shared by
        /// every instance.
        /// </summary>
        public static readonly AIThinkActionOrderSet NoneOrder = new AIThinkActionOrderSet();
        private AIThinkActionOrderSet OrderSet = NoneOrder;

        private GameEventActionContainer Container;
        private GameEventAction EventAction;
        private via.GameObject Owner;

        /// <summary>
        /// 近づきたい対象
        /// </summary>
        public AITarget approachTarget { get; private set; }
        /// <summary>
        /// 視線を向けたい対象
        /// </summary>
        public AITarget watchTarget { get; private set; }
        public void setup(via.GameObject owner)
        {
            Owner = owner;
            // Searches the owner's children. If nothing is found, Container stays null and every
            // requestOrder returns null.
            Container = Util.getComponentInChildren<GameEventActionContainer>(owner);
        }

        public AIThinkOrderSetBase.Handle requestOrder(AIThinkActionOrderSet orderSet)
        {
            // These early returns leave the current order, action and targets unchanged.
            if(orderSet == null)
            {
                return null;
            }

            if( Container == null)
            {
                return null;
            }
            //指定イベントアクションの存在を確認
            var action = Container.findEventAction(orderSet.ActionParam.EventActionName);
            if( action == null)
            {
                return null;
            }

            // Both targets are reset before the branch, so at most one of them ends up set. Any
            // other TargetSetType leaves both null.
            watchTarget = null;
            approachTarget = null;
            if ( orderSet.ActionParam.TargetSetType == AIThinkActionOrderSetParam.TargetType.WatchTarget)
            {
                watchTarget = orderSet.ActionParam.getWatchTarget();

                if(watchTarget != null)
                {
                    // With these offsets, the target's getPosition and getRotation resolve to the
                    // action's start pose, taken relative to the target object when one is set.
                    watchTarget.OffsetPos = action.StartPosition;
                    watchTarget.OffsetAngle = action.StartAngle;
                }
            }
            else if( orderSet.ActionParam.TargetSetType == AIThinkActionOrderSetParam.TargetType.ApproachTarget)
            {
                approachTarget = orderSet.ActionParam.getApproachTarget();

                if( approachTarget != null)
                {
                    approachTarget.OffsetPos = action.StartPosition;
                    approachTarget.OffsetAngle = action.StartAngle;
                }
            }

            // clearOrder is called after the targets are assigned. It does not touch
            // approachTarget or watchTarget, so the new targets survive, while the old order and
            // action are dropped.
            clearOrder();

            this.OrderSet = orderSet;
            this.EventAction = action;

            return this.makeHandle();
        }

        public override void clearOrder()
        {
            base.clearOrder();
            // Resets to the sentinel rather than null, so getActionParam and isValid can still
            // read ActionParam.
            this.OrderSet = NoneOrder;
            this.EventAction = null;
        }

        public bool isSameOrder(AIThinkActionOrderSet orderSet)
        {
            // Compares by reference, so an equal but distinct order set does not count as the same
            // order.
            return (this.OrderSet == orderSet);
        }
        public AIThinkActionOrderSetParam getActionParam()
        {
            return OrderSet.ActionParam;
        }

        public AIThinkActionOrderSet getOrderSet()
        {
            return OrderSet;
        }
    }

    /// <summary>
    /// アクション指示
    /// </summary>
    public class AIThinkActionOrderSet: AIThinkOrderSetBase
    {
        /// <summary>
        /// アクション指示の結果があるか
        /// </summary>
        public override bool hasResult
        {
            get
            {
                // Always true for action orders.
                return true;
            }
        }

        /// <summary>
        /// アクション指示パラメータ
        /// </summary>
        [DescriptionAttribute("Action命令パラメータ")]
        public AIThinkActionOrderSetParam ActionParam = new AIThinkActionOrderSetParam();

        /// <summary>
        /// 指示が適用される前に初期化を行う。
        /// </summary>
        /// <param name="owner"></param>
        public override void setup(via.GameObject owner)
        {
            base.setup(owner);

            // The base setup runs first, then the parameters are bound to the same owner.
            ActionParam.setup(owner);
        }

    }
}
