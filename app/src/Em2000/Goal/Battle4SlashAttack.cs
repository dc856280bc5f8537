/*
 * Slash attack goal that picks one of six slash variants at activation, from where the target
 * stands and which side the last attack went to, then requests the attack message. setupEvaluation
 * adds a range check and an inverted target-damage check. Termination adds a one-second sleep
 * while the handicap flag in memory is on.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Collision;
using static app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000.Goal
{
    public class Battle4SlashAttack : Battle4AttackBase {

        public void setupEvaluation(AITarget aiTarget, float attackRange) {
            evaluation.addEvaluator(new InRange(aiTarget, attackRange, false));
            evaluation.addEvaluator(new IsTargetDamageEvaluator{IsInverse = true});
        }

        protected override void doSetup() {
            base.doSetup();
            // Default action code with variant 0; activateOwn replaces it whenever a target
            // exists.
            ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4SlashAttack, 0);
        }

        protected override void activateOwn() {
            // With no target, base.activateOwn and the message are both skipped, and the action
            // code from doSetup or the last activation stays.
            if (Context.Target == null) {
                return;
            }

            var type = Chapter1Battle4SlashAttack.Type.SlashL;
            var range = getDistanceXZToTargetRoot();
            // 背後
            if (MathEx.isBackDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180)) {
                if (MathEx.isLeftDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180)) {
                    type = Chapter1Battle4SlashAttack.Type.CounterL;
                } else {
                    type = Chapter1Battle4SlashAttack.Type.CounterR;
                }
            }
            // 近距離
            else if (range <= Context.battleDirective.chapter1Battle4.ShortSlashRange) {
                if (MyAction.isLastAttackToLeft) {
                    type = Chapter1Battle4SlashAttack.Type.ShortSlashR;
                } else {
                    type = Chapter1Battle4SlashAttack.Type.ShortSlashL;
                }
            }
            // 通常
            else {
                if (MyAction.isLastAttackToLeft) {
                    type = Chapter1Battle4SlashAttack.Type.SlashR;
                } else {
                    type = Chapter1Battle4SlashAttack.Type.SlashL;
                }
            }
            // Set before base.activateOwn is called, so the variant is in place when the base
            // activation runs.
            ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4SlashAttack, (int)type);

            base.activateOwn();

            Context.requestMessage(Message.Chapter1Battle4Attack);
        }

        protected override void terminateOwn() {
            base.terminateOwn();

            if (Context.memory.chapter1Battle4.isHandicapping) {
                toSleep(1.0f);
            }
        }
        
    } // class
} // namespace
