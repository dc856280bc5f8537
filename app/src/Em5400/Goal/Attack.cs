/*
 * Runs an attack on the current target. The goal starts only when a target exists. On activation
 * it queues one stick-driven attack sub-goal. The motion is chosen from the attack type and, for a
 * stab, from whether the aim point is above or below the owner. While that action executes, it
 * keeps steering the move direction toward the target's position.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using app.Collision;
using System;
using via;

namespace app.Em5400.Goal
{
    public class Attack : Base
    {
        /// <summary>
        /// Selects the motion family. Stab picks one of two stab motions at activation, while
        /// Strike always maps to the single Strike motion.
        /// </summary>
        public enum Type
        {
            Stab,
            Strike,
        };
        private Type AttackType;
        public Type attackType { get { return AttackType; } set { AttackType = value; } }

        public override bool precondition()
        {
            return hasTarget();
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            var target = Context.Target;
            var action = new ActionTargetWithStick() { Target = target, StickValue = 1f, DoWaitPermitted = true, RequestTargetDirectionOnExecute = true };
            action.ExecuteHandler += (code)=>
            {
                if (Context.Target)
                {
                    // The null check reads the current Context.Target. The steer position comes
                    // from the target captured at activation.
                    MyAction.myCommandRequester.addRequestWithStickTargetPos(Command.CommonID.MoveDirection, 1.0f, target.Transform.Position);
                }
            };

            int resultMotion = 0;
            if (attackType == Type.Stab)
            {
                // The default aim point is 1.2 units above the target's root. It is used when the
                // target has no stomach joint.
                via.vec3 targetPos = target.Transform.Position + new vec3(0, 1.2f, 0);
                Joint joint = Context.Target.Transform.getJointByHash(HumanJoint.Hash.Stomach);
                if (joint)
                {
                    targetPos = joint.Position;
                }

                // Example: with the owner at y=3 and the stomach at y=1.5, the result is
                // StabDownR. Equal heights fall through to StabUpR.
                if (targetPos.y < Context.GameObject.Transform.Position.y)
                {
                    resultMotion = (int)Em5400.Action.Attack.Type.StabDownR;
                }
                else
                {
                    resultMotion = (int)Em5400.Action.Attack.Type.StabUpR;
                }
            }
            else
            {
                resultMotion = (int)Em5400.Action.Attack.Type.Strike;
            }

            // The action code is filled only after the branch decides the motion index, so the
            // action is queued with its final code.
            action.ActionCode = new ActionCode(ActionType.Attack, resultMotion);
            SubGoalUpdater.addBasicGoal(action);
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
