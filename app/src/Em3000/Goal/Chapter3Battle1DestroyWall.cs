/*
 * When IsDestroyWall is set, finds the wall-appearance object nearest the player and starts a
 * destroy-wall interaction on it. It picks one of two interaction names by the object's bearing
 * from the player. Termination always retargets the player and clears the flag, whether or not
 * activation started anything.
 */
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1DestroyWall : Base
    {
        public override bool precondition()
        {
            return this.MyAction.IsDestroyWall;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            via.GameObject player = ObjectManager.Instance.getPlayer();
            // A missing player, nearby object, interaction component or destruct component, or an
            // already broken destruct component, ends activation without starting an interaction.
            if (player == null)
            {
                return;
            }
            this._EMAppear = this.MyAction.getNearEMAppear(player);
            if (this._EMAppear == null)
            {
                return;
            }
            InteractEventAction component = this._EMAppear.getComponent<InteractEventAction>();
            if (component == null)
            {
                return;
            }
            MotionDestruct motionDestruct = this._EMAppear.getComponent<MotionDestruct>();
            if (motionDestruct == null)
            {
                return;
            }
            if (motionDestruct.isBroken)
            {
                return;
            }
            // A position within 180 degrees in front of the player's transform picks the front
            // variant; otherwise the back variant is used.
            if (MathEx.isFrontDeg(player.Transform, this._EMAppear.Transform.Position, 180f))
            {
                component.startInteract("em3000_DestroyWall");
            }
            else
            {
                component.startInteract("em3000_DestroyWallBack");
            }
            if (this.MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle2)
            {
                // In Chapter3Battle2 mode, the mansion AI for Em3000 is turned off and straight
                // back on within the same call.
                app.AI.MansionAI.Instance.setEnableMansionAI(EnemyID.Em3000, false);
                app.AI.MansionAI.Instance.setEnableMansionAI(EnemyID.Em3000, true);
            }
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            via.GameObject player = ObjectManager.Instance.getPlayer();
            this.MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);
            this.MyAction.IsDestroyWall = false;
        }

        private via.GameObject _EMAppear;
    }
}
