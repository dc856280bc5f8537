/*
 * Common base for Em5400 AI goals, with Em5400Think as Context. doSetup runs the base setup, then
 * caches the status and action controller that subclasses use. hasTarget and isChangeTarget read
 * the think's current target, and isChangeTarget compares it with the protected _Target field.
 * updateMoveDesire, called from the processOwn of Discovery and UnDiscovery, grows or decays the
 * think's move desire and can set the player as target, which satisfies Discovery's hasTarget
 * precondition.
 */
using app.AI;
using via;

namespace app.Em5400.Goal {

    public abstract class Base : AIGoal<Em5400Think> {

        protected GameObject _Target = null;
        protected IEm5400Status MyStatus;
        protected Em5400ActionController MyAction;

        /// <summary>
        /// Public hook that lets code outside the goal end it with a success event.
        /// </summary>
        public void InterruptSuccess() {
            this.sendSuccessEvent();
        }

        protected override void doSetup() {
            base.doSetup();
            MyStatus = Util.getCharacterStatus<IEm5400Status>(Context.GameObject);
            MyAction = Context.GameObject.getComponent<Em5400ActionController>();
        }

        protected override void activateOwn() {
            base.activateOwn();
        }

        protected bool hasTarget() {
            return Context.Target != null;
        }

        protected bool isChangeTarget() {
            return _Target != Context.Target;
        }

        /// <summary>
        /// Returns early when there is no ObjectManager or no current directive, because both the
        /// player and the rates come from them; every change is scaled by ElapsedSecond, so the
        /// rates are per second.
        /// </summary>
        protected void updateMoveDesire() {
            if (SingletonBehavior<ObjectManager>.Instance == null) {
                return;
            }
            Em5400Directive currentDirective = Context.CurrentDirective;
            if (currentDirective == null) {
                return;
            }

            Em5400Directive.CommonParam MyCommonParam = currentDirective.MyCommonParam;
            GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            // In NoSearch state desire only decays, even when the player is close.
            if (Context.currentThinkState == ThinkState.NoSearch) {
                Context.moveDesire.sub(MyCommonParam.MoveDesireSub * Application.ElapsedSecond);
            }
            else {
                float add = 0.0f;
                if (player) {
                    float distanceSq = MathEx.distanceSq(Context.GameObject, player);
                    // Squared distances avoid a square root: with MoveDesireAddRadius 5 the
                    // threshold is 25, so a player 4 units away (16) adds desire and one 6 away
                    // (36) makes it decay.
                    if (distanceSq < MathEx.sq(MyCommonParam.MoveDesireAddRadius)) {
                        add = MyCommonParam.MoveDesireAdd * Application.ElapsedSecond;
                    }
                }
                if (add > 0.0f) {
                    Context.moveDesire.add(add);
                    // Once the rate reaches 1, the player becomes the target.
                    if (Context.moveDesire.Rate >= 1.0f) {
                        Context.setTarget(player, EnemyThinkBase.ReasonType.Outer);
                    }
                }
                else {
                    Context.moveDesire.sub(MyCommonParam.MoveDesireSub * Application.ElapsedSecond);
                }
            }

            // A forecast hit targets the player whatever the desire or think state.
            if (MyAction.hitController.isForecastDamage()) {
                Context.setTarget(player, EnemyThinkBase.ReasonType.Outer);
            }
        }
    }
}
