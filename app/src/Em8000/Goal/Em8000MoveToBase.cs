/*
 * Movement goals for Em8000 built on MoveBase. Em8000MoveToBase caches the character's status and
 * controllers at setup. On each move update it requests a mode-dependent walk action along the
 * path direction, turns the body toward the target or the path, and records whether the navigation
 * link ahead is an extra link. Em8000MoveTo, Em8000MoveToPosition and Em8000MoveToTarget differ
 * only in how the AITarget is built; the target variant repeats the move logic without calling the
 * base update and fails once its target object is null. The IsNextExtraLink flag written here is
 * what lets Em8000UpDownBase start a climb or descend goal.
 */
namespace app.Em8000.Goal
{
    using app.Em3000;
    using app.Em8000;
    using app.Command;
    using app.Em3000.Goal;
    using app.AI;
    using app.AI.CommonGoal;
    using via;

    /// <summary>
    /// エネミー移動用ゴール
    /// </summary>
    public abstract class Em8000MoveToBase : Em3000.Goal.MoveBase
    {
        /// <summary>
        /// Status interface of the owning character, fetched in doSetup.
        /// </summary>
        protected IEm3000Status MyStatus;
        
        /// <summary>
        /// 移動処理制御用附属クラスを取得する
        /// </summary>
        protected Em3000ActionController MyActionController;
		
        /// <summary>
        /// コマンド要求者を取得する
        /// </summary>
        protected CommandRequester MyCommandRequester;
        
        /// <summary>
        /// アクションコードを取得する
        /// </summary>
        protected ActionCode MyActionCode;
        
        /// <summary>
        /// 自身の高さ
        /// </summary>
        private const float MyHeight = 1f;

        /// <summary>
        /// セットアップ
        /// </summary>
        protected override void doSetup()
        {
            // Base setup runs first. The lookups below need Context to be an Em3000Think, because
            // the as cast otherwise yields null and the following component lookups dereference
            // it.
            base.doSetup();

            MyStatus = Context.GameObject.getCharacterStatus<IEm3000Status>();
            MyThink = Context as Em3000Think;
            MyActionController = MyThink.GameObject.getComponent<Em3000ActionController>();
            MyMovement = MyThink.GameObject.getComponent<MovementController>();
            MyCommandRequester = MyThink.GameObject.getComponent<CommandRequester>();
        }

        /// <summary>
        /// アクティベート
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            // ナビゲーション停止ON
            navigationStopOnTerminate = true;
        }

		/// <summary>
		/// 移動している時の処理
		/// </summary>
		/// <param name="info"></param>
        protected override void moveProcess(MoveInfo info)
        {
            base.moveProcess(info);

            // Only the horizontal part of the path direction is kept: a direction of (3, 4, 12)
            // becomes (3, 0, 4) after y is dropped, then (0.6, 0, 0.8) after normalizing.
            vec3 essentialDirection = info.direction;
            essentialDirection.y = 0;
            essentialDirection.normalize(); /*向きは正規化処理を行わなければならない*/
            // Hand and axe share one walk code and scissors uses another; any other mode leaves
            // _ActionCode as it was from the previous update or the base class.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                    _ActionCode = new ActionCode(0x04, 0);
                    break;
                case Em3000Think.Mode.Em8000Scissors:
                    _ActionCode = new ActionCode(0x22, 0);
                    break;
            }
            // The walk action is requested on every move update at full strength, using the
            // navigation angle from MoveInfo.
            CommandAction.requestCommandAction(_ActionCode, 1.0f, info.angle);

            // 移動方向へ体の向きを向ける
            CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, essentialDirection);
            // ターゲットがいれば、ターゲットを向く
            if (this.target != null)
            {
                // ローカルに委譲したほうが、Context.Directionとの差異発生時に動きのブレが大きくなりにくいので、
                // ローカルで委譲しています
                CommandRequester.addRequestWithStickLocal(CommonID.BodyDirection, 1.0f, calculateBodyDirection(this.target.Transform.Position - Context.GameObject.Transform.Position));
            }
            else // いなけれれば、移動方向を向く
            {
                // The path-direction request made above is sent on every update; this branch adds
                // a second body-direction request with the same vector.
                CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, essentialDirection);
            }

            // IsNextExtraLink is recomputed on every move update. It is true only when current
            // node link info exists, is Valid and its link is marked Extra, and false in every
            // other case, so it drops as soon as the agent leaves such a link.
            if (MyThink.navigation.currentNodeLinkInfo != null)
            {
                switch (MyThink.navigation.currentNodeLinkInfo.validation)
                {
                    case NodeLinkInfo.Validation.Invalid:
                    case NodeLinkInfo.Validation.Node:
                    case NodeLinkInfo.Validation.Link:
                    default:
                        MyAction.Em8000ActionStatus.IsNextExtraLink = false;
                        break;

                    case NodeLinkInfo.Validation.Valid:
                        MyAction.Em8000ActionStatus.IsNextExtraLink = MyThink.navigation.currentNodeLinkInfo.linkInfo.Extra;
                        break;
                }
            }
            else
            {
                MyAction.Em8000ActionStatus.IsNextExtraLink = false;
            }
        }
    }
}
namespace app.Em8000.Goal
{
    /// <summary>
    /// 移動ゴール - 目標なし
    /// </summary>
    public class Em8000MoveTo : Em8000MoveToBase
    {
    }
}
namespace app.Em8000.Goal
{
    using app.AI;
    using app.Command;
    using via;

    /// <summary>
    /// 移動ゴール - 位置指定
    /// </summary>
    public class Em8000MoveToPosition : Em8000MoveToBase
    {
        /// <summary>
        /// Only a fixed world position is set as the target, with no object, so the null
        /// target-object check of Em8000MoveToTarget has no counterpart here.
        /// </summary>
        public Em8000MoveToPosition(vec3 targetPos)
        {
            aiTarget = new AITarget();
            aiTarget.TargetPos = targetPos;
        }
    }
}
namespace app.Em8000.Goal
{
    using app.AI;
    using app.AI.CommonGoal;
    using app.Command;
    using via;

    /// <summary>
    /// 移動ゴール - オブジェクト指定
    /// </summary>
    public class Em8000MoveToTarget : Em8000MoveToBase
    {
        /// <summary>
        /// This variant tracks a live object; a null objTarget is accepted here but fails the goal
        /// on its first process update.
        /// </summary>
        public Em8000MoveToTarget(GameObject objTarget)
        {
            aiTarget = new AITarget();
            aiTarget.TargetObj = objTarget;
        }

        /// <summary>
        /// Same as the single-argument constructor, then adds OffsetPos to the object target.
        /// </summary>
        public Em8000MoveToTarget(GameObject objTarget, vec3 offset) : this(objTarget)
        {
            aiTarget.OffsetPos = offset;
        }

        /// <summary>
        /// This overrides the base move update without calling base.moveProcess, so MoveBase's own
        /// move handling is skipped and only these steps run; they match
        /// Em8000MoveToBase.moveProcess step for step.
        /// </summary>
        protected override void moveProcess(MoveInfo info)
        {
            vec3 essentialDirection = info.direction;
            essentialDirection.y = 0;
            essentialDirection.normalize(); /*向きは正規化処理を行わなければならない*/
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                    _ActionCode = new ActionCode(0x04, 0);
                    break;
                case Em3000Think.Mode.Em8000Scissors:
                    _ActionCode = new ActionCode(0x22, 0);
                    break;
            }
            CommandAction.requestCommandAction(_ActionCode, 1.0f, info.angle);

            // 移動方向へ体の向きを向ける
            CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, essentialDirection);
            // ターゲットがいれば、ターゲットを向く
            if (this.target != null)
            {
                // ローカルに委譲したほうが、Context.Directionとの差異発生時に動きのブレが大きくなりにくいので、
                // ローカルで委譲しています
                CommandRequester.addRequestWithStickLocal(CommonID.BodyDirection, 1.0f, calculateBodyDirection(this.target.Transform.Position - Context.GameObject.Transform.Position));
            }
            else // いなけれれば、移動方向を向く
            {
                CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, essentialDirection);
            }

            if (MyThink.navigation.currentNodeLinkInfo != null)
            {
                switch (MyThink.navigation.currentNodeLinkInfo.validation)
                {
                    case NodeLinkInfo.Validation.Invalid:
                    case NodeLinkInfo.Validation.Node:
                    case NodeLinkInfo.Validation.Link:
                    default:
                        MyAction.Em8000ActionStatus.IsNextExtraLink = false;
                        break;

                    case NodeLinkInfo.Validation.Valid:
                        MyAction.Em8000ActionStatus.IsNextExtraLink = MyThink.navigation.currentNodeLinkInfo.linkInfo.Extra;
                        break;
                }
            }
            else
            {
                MyAction.Em8000ActionStatus.IsNextExtraLink = false;
            }
        }

        protected override bool processOwn()
        {
            // The check runs before the base processing so that a null target object fails the
            // goal; Em8000HandBattle can pass a null start point here.
            if(aiTarget.TargetObj == null)
            {
                sendFailEvent();
                return true;
            }

            return base.processOwn();
        }
    }
}
