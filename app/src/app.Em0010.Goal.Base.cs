/*
 * Em0010's AI goal tree. UnDiscovery only idles. Discovery runs while a target exists and
 * re-selects every frame, in first-score mode, among Attack, Follow and Idle in the order they are
 * added. Attack and GrappleThrow require a target in front and in range, using battle directive
 * thresholds, then request actions 4 and 5. Follow passes its target to MoveToTarget and fails if
 * the think's target changes; MoveToTarget turns navigation callbacks into a move angle that it
 * sends to action 3 on every update.
 */
using via;
using via.attribute;
using via.navigation;

using app.AI;
using app.Enemy.Evaluator;

namespace app {
namespace Em0010.Goal {

    //========================================================================================================
    /// <summary>
    /// Em0010 Goalベース
    /// </summary>
    public abstract class Base : AIGoal<Em0010Think>
	{
        // メンバ変数
        protected Em0010ActionController  myActionController{ get; private set; }	// ActionController
        /// <summary>
        /// The target captured when a goal starts; it is compared with the think's current target
        /// to detect a switch.
        /// </summary>
        protected GameObject              myTarget{ get; set; }						// ターゲット

        // 外部からのターゲット指定
        public GameObject outerTarget
        {
            // Lets a parent goal preset the target before activation, as Follow does for
            // MoveToTarget.
            get { return myTarget; }
            set { myTarget = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();

            // Looked up on the think's game object; null if that object has no
            // Em0010ActionController.
            myActionController = Context.GameObject.getComponent<Em0010ActionController>();
       }

        /// <summary>
        /// ターゲットが存在するか？
        /// </summary>
        protected bool hasTarget()
        {
            // Reads the think's current target, not myTarget.
            return Context.Target!=null;
        }

        /// <summary>
        /// ターゲットが変わったか？
        /// </summary>
        protected bool isChangeTarget()
        {
            // Also true when myTarget was never set but the think has a target, since null differs
            // from it.
            return myTarget != Context.Target;
        }
    }

    //========================================================================================================
    /// <summary>
    /// 未発見時の行動
    /// </summary>
    public class UnDiscovery : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            
            // 待機
            {
                // Idle is the only sub-goal while undiscovered.
                var sub = new Idle();
                SubGoalUpdater.addBasicGoal( sub );
            }
        }

        protected override bool processOwn()
		{
            return true;
        }
    }

    //========================================================================================================
    /// <summary>
    /// 発見時の行動
    /// </summary>
    public class Discovery : Base
    {
        
        /// <summary>
        /// 初期化
        /// </summary>
        public Discovery()
        {
            // ターゲットが存在するか
            evaluation.addEvaluator( new HasTarget() );
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            
            // サブゴールの選択状態
            SubGoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.FirstScore;
            // Selection re-runs every frame over the goals in the order they are added below.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // 攻撃
            {
                // Attack takes the think so that its evaluators can read the target and battle
                // directive at construction.
                var sub = new Attack( Context );
                SubGoalUpdater.addBasicGoal( sub );
            }
            // 追跡
            {
                var sub = new Follow();
                SubGoalUpdater.addBasicGoal( sub );
            }
            // 待機
            {
                var sub = new Idle();
                SubGoalUpdater.addBasicGoal( sub );
            }
        }

        protected override bool processOwn()
		{
            return true;
        }

    }

    //========================================================================================================
    /// <summary>
    /// 待機
    /// </summary>
    public class Idle : Base
    {
        protected override void activateOwn()
        {
            // Requests action code 0, the idle action's ID, at the current target with a full
            // stick value and waiting allowed.
            var sub = new CommonGoal.ActionTargetWithStick
            {
                ActionCode                     = new ActionCode( 0 ),
                Target                         = Context.Target,
                DoWaitPermitted                = true,
                StickValue                     = 1.0f,
                RequestTargetDirectionOnExecute = true,
            };
            SubGoalUpdater.addBasicGoal( sub );
        }
    }

    //========================================================================================================
    // 追跡
    public class Follow : Base
    {
        public Follow()
        {
            // ターゲットが存在するか
            evaluation.addEvaluator( new HasTarget() );
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Remembers the target at start; processOwn fails the goal once the think switches to
            // another target.
            myTarget = Context.Target;
            
            // 移動
            {
                var sub             = new MoveToTarget();
                // Passes the same target down, because MoveToTarget's precondition requires
                // myTarget.
                sub.outerTarget     = myTarget;
                // Arrival by navigation completes Follow as a success.
                sub.SuccessHandler += () =>
                {
                    sendSuccessEvent();
                };

                SubGoalUpdater.addBasicGoal( sub );
            }
        }

        protected override bool processOwn()
        {
            // Fails as soon as the think's target differs from the one being chased.
            if ( isChangeTarget() ) {
                sendFailEvent();
                return true;
            }
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Only a success puts Follow to sleep, here for 3.0; a failed chase does not.
            if ( isSuccess ) {
                toSleep( 3.0f );
            }
        }
    }

    //========================================================================================================
    // 移動
    public class MoveToTarget : Base
    {
        /// <summary>
        /// Armed by navFailed; when it fires, processOwn restarts navigation.
        /// </summary>
        private TinyTimer                     _RestartTimer = new TinyTimer();
        private via.navigation.NavigationSurface _NavigationSurface;
        private CommandActionController          _CommandAction;
        /// <summary>
        /// World yaw in degrees to move along, updated by the navigation callbacks.
        /// </summary>
        private float                            _MoveAngle;

        
        protected override void doSetup()
        {
            base.doSetup();

            _NavigationSurface = Context.GameObject.getComponent<via.navigation.NavigationSurface>();
            _CommandAction     = Context.GameObject.getComponent<CommandActionController>();
        }

        public override bool precondition()
        {
            if ( _NavigationSurface==null ) {
                return false;
            }

            // myTarget must already be set, which Follow does through outerTarget; without it this
            // goal is never eligible.
            if ( myTarget==null ) {
                return false;
            }
            // Closer than 1.0 there is nothing to chase: a target 0.8 away gives 0.64, below 1.0,
            // so the goal is rejected.
            if ( MathEx.distanceSq( Context.GameObject, myTarget ) < MathEx.sq( 1.0f ) ) {
                return false;
            }
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Moves along the current Z axis until the first navigation update arrives.
            _MoveAngle = MathEx.xzAngleDeg( Context.GameObject.Transform.AxisZ );

            // Subscribes before navigation starts; terminateOwn removes these same three handlers.
            Context.navigation.delegateHandle.NavigationUpdateDelegate  += this.navUpdate;
            Context.navigation.delegateHandle.NavigationCompleteDelegate += this.navComplete;
            Context.navigation.delegateHandle.NavigationFailDelegate     += this.navFailed;

            // The target is set before start, so navigation heads for it from the start.
            _NavigationSurface.TargetGameObject = myTarget;
            _NavigationSurface.start();
        }

        protected override bool processOwn()
        {
            // Once the retry timer set by navFailed expires, navigation restarts and the timer is
            // cleared so that it fires only once.
            if ( _RestartTimer.isSet && _RestartTimer.checkUpdate( false ) ) {
                _NavigationSurface.start();
                _RestartTimer.clear();
            }

            // Requests the move action (code 3, Em0010's Move ID) on every update, with a full
            // stick value and the latest angle.
            _CommandAction.requestCommandAction( new ActionCode( 3 ), 1.0f, _MoveAngle );

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Navigation stops however the goal ends.
            _NavigationSurface.stop();

            // Unsubscribes the handlers added in activateOwn, so a terminated goal receives no
            // later callbacks.
            if ( Context.navigation.delegateHandle != null ) {
                if (Context.navigation.delegateHandle.NavigationUpdateDelegate != null) {
                    Context.navigation.delegateHandle.NavigationUpdateDelegate  -= this.navUpdate;
                }

                if (Context.navigation.delegateHandle.NavigationCompleteDelegate != null) {
                    Context.navigation.delegateHandle.NavigationCompleteDelegate -= this.navComplete;
                }

                if (Context.navigation.delegateHandle.NavigationFailDelegate != null) {
                    Context.navigation.delegateHandle.NavigationFailDelegate -= this.navFailed;
                }
            }
        }

        private void navUpdate( via.navigation.NavigationInfo navInfo ) {
            // Converts the navigation direction to an XZ yaw in degrees for the next move request.
            _MoveAngle = MathEx.xzAngleDeg( navInfo.NavigationVector );
        }

        private void navComplete() {
            // Arrival counts as success, which reaches Follow through the SuccessHandler it
            // attached.
            sendSuccessEvent();
            via.debug.infoLine( "Navigation completed." );
        }

        private void navFailed( via.navigation.FailReport failReport ) {
            // On failure the heading falls back to 0 degrees, and navigation is retried after 0.5.
            _MoveAngle = 0.0f;
            _RestartTimer.set( 0.5f );
            via.debug.infoLine( "Navigation failed." );
        }
    }

    //========================================================================================================
    // 攻撃
    public class Attack : Base
    {
        public Attack( Em0010Think think )
        {
            // The AITarget holds think.Target as it was when this goal was built; Front and
            // InRange use the attack angle and distance from the battle directive.
            var target = new AITarget{ TargetObj=think.Target };
            // ターゲットが存在するか
            evaluation.addEvaluator( new HasTarget() );

            // 正面にいるか
            evaluation.addEvaluator( new CommonEvaluator.Front( target, think.battleDirective.attack.frontAngle ) );

            // 近くにいるか
            evaluation.addEvaluator( new CommonEvaluator.InRange( target, think.battleDirective.attack.distance ) );
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Requests action code 4, Em0010's Attack ID, aimed at the current target.
            var sub = new CommonGoal.ActionTargetWithStick
            {
                ActionCode                     = new ActionCode( 4 ),
                Target                         = Context.Target,
                DoWaitPermitted                = true,
                StickValue                     = 1.0f,
                RequestTargetDirectionOnExecute = true,
            };
            SubGoalUpdater.addBasicGoal( sub );
        }
    }

    //========================================================================================================
    // 掴み攻撃(Grapple throw)
    public class GrappleThrow : Base
    {
        public GrappleThrow( Em0010Think think )
        {
            // Same gating as Attack, but with the grappleThrow thresholds.
            var target = new AITarget{ TargetObj=think.Target };
            // ターゲットが存在するか
            evaluation.addEvaluator( new HasTarget() );

            // 正面にいるか
            evaluation.addEvaluator( new CommonEvaluator.Front( target, think.battleDirective.grappleThrow.frontAngle ) );

            // 近くにいるか
            evaluation.addEvaluator( new CommonEvaluator.InRange( target, think.battleDirective.grappleThrow.distance ) );
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            
            // Action code 5 with type 0 selects Em0010's grapple Throw; unlike Attack, it uses a
            // plain ActionTarget without a stick value.
            var sub = new CommonGoal.ActionTarget
            {
                ActionCode      = new ActionCode( 5, 0 ),
                Target          = Context.Target,
                DoWaitPermitted = true,
            };
            SubGoalUpdater.addBasicGoal( sub );
        }
    }

} // Em0010.Goal

} // app
