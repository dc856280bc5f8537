/*
 * Em8900 attack-phase goal, allowed only while no move tentacle is active. On activation it arms a
 * recover timer and, unless the wall parameters say there is no attack phase, two staggered attack
 * timers. It then picks one of two random attack pairs and pushes an Idle_Offense action. Each
 * frame it drives the face and bite attack, orders each attack once its timer passes, and forces
 * recovery once the recover timer passes while no tentacle attacks. It succeeds when four or more
 * move tentacles are active.
 */
using System;
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8900.Action;
using app.Em8910.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    ///攻撃している挙動
    /// </summary>
    public class AttackFlow : Base
    {
        TinyTimer RecoverTimer = new TinyTimer();
        TinyTimer AttackLTimer = new TinyTimer();
        TinyTimer AttackRTimer = new TinyTimer();

        /// <summary>
        /// Defaults only; activateOwn overwrites both on every activation.
        /// </summary>
        Em8910.ThinkOrder AttackLType = Em8910.ThinkOrder.PierceAttack;
        Em8910.ThinkOrder AttackRType = Em8910.ThinkOrder.CleaveAttack;

        public override bool precondition()
        {
            // 壁が止まっているとき許可する
            if (Context.activeMoveTentacle <= 0)
            {
                // Zero or fewer active move tentacles admits the goal; any positive count blocks
                // it.
                return true;
            }

            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();


            if (Context.battleDirective.wallParam.NoAttackPhase)
            {
                // With no attack phase, only the recover timer is armed, with a length of 0; the
                // attack timers are not set here.
                RecoverTimer.set(0, false, TinyTimer.Mode.Up);
            }
            else
            {
                // Attacks come due at 5 and 10 timer units after activation, and recovery at 30.
                RecoverTimer.set(30, false, TinyTimer.Mode.Up);
                AttackLTimer.set(5, false, TinyTimer.Mode.Up);
                AttackRTimer.set(10, false, TinyTimer.Mode.Up);
            }

            // An even split: below 0.5 gives Pounding then Cleave, otherwise Pierce then Pounding,
            // so Pounding is always one of the pair.
            if (Util.getRandF(0, 1) < 0.5f)
            {
                AttackLType = app.Em8910.ThinkOrder.PoundingAttack;
                AttackRType = app.Em8910.ThinkOrder.CleaveAttack;
            }
            else
            {
                AttackLType = app.Em8910.ThinkOrder.PierceAttack;
                AttackRType = app.Em8910.ThinkOrder.PoundingAttack;
            }
            var data = new app.AI.CommonGoal.Action();
            data.ActionCode = new ActionCode(Action.ActionNo.Idle_Offense);
            SubGoalUpdater.addBasicGoal(data);
        }

        protected override bool processOwn()
        {
            // Four or more active move tentacles end the phase; this is the other side of
            // precondition, which needs zero or fewer.
            if (Context.activeMoveTentacle >= 4)
            {
                sendSuccessEvent();
                return true;
            }

            Context.requestFaceAction(Em8950.Action.ActionNo.Idle_Offense);
            Context.updateBiteAttack();

            // Recovery is requested only when the timer reports done and no tentacle attack is in
            // progress.
            if (RecoverTimer.checkUpdate(false))
            {
                if (Context.isTentacleAttacking == false)
                {
                    Context.requestMoveTentacleAction(app.Em8910.Action.ActionNo.Recover);
                    // Both attack tentacles, the true and the false side, are given
                    // ForceAttackEnd.
                    Context.requestAttackTentacleThinkOrder(Em8910.ThinkOrder.ForceAttackEnd, false);
                    Context.requestAttackTentacleThinkOrder(Em8910.ThinkOrder.ForceAttackEnd, true);
                }
            }

            if (AttackLTimer.isSet)
            {
                if (AttackLTimer.checkUpdate(false))
                {
                    Context.requestAttackTentacleThinkOrder(AttackLType, true);
                    // Clearing makes isSet false, so each attack is ordered at most once per
                    // arming of its timer.
                    AttackLTimer.clear();
                }
            }

            if (AttackRTimer.isSet)
            {
                if (AttackRTimer.checkUpdate(false))
                {
                    Context.requestAttackTentacleThinkOrder(AttackRType, false);
                    AttackRTimer.clear();
                }
            }

            return false;
        }
    }
}
