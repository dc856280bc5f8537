/*
 * Axe-mode goal that walks the enemy to a random evacuation action point while the player is out
 * of the room. doSetup looks up the points once, and precondition requires a non-empty list.
 * activateOwn picks one point and hands it to an Em8000MoveToTarget subgoal. processOwn fails the
 * goal as soon as the player is back in the room.
 */
namespace app.Em8000.Goal.Axe
{
    using app.AI;
    using via;
    using System.Collections.Generic;

    public class Em8000AxeEvacuate : Em8000AxeBase
    {
        private List<GameObject> ObjActionPointList;

        protected override void doSetup()
        {
            base.doSetup();

            if (SingletonBehavior<ObjectManager>.Instance == null)
            {
                return;
            }

            // The points are looked up once at setup; if the ObjectManager singleton is null, the
            // list stays null and precondition rejects the goal.
            ObjActionPointList = SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(Group.ActionPoint, "Em8000EvacuatePoint"));
        }

        public override bool precondition()
        {
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Axe)
            {
                return false;
            }

            if (MyAction.Em8000ActionStatus == null)
            {
                return false;
            }

            if (ObjActionPointList == null)
            {
                return false;
            }

            if (ObjActionPointList.Count == 0)
            {
                return false;
            }

            return MyAction.Em8000ActionStatus.IsPlayerInRoom == false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            // The random index is drawn between 0 and Count - 1; precondition has already excluded
            // an empty list.
            GameObject objPos = ObjActionPointList[Util.getRandI(0, ObjActionPointList.Count - 1)];
            Em8000MoveToTarget goMove = new Em8000MoveToTarget(objPos);
            SubGoalUpdater.addBasicGoal(goMove);
        }

        protected override bool processOwn()
        {
            if (MyAction.Em8000ActionStatus.IsPlayerInRoom == true)
            {
                sendFailEvent();
                return true;
            }

            return false;
        }
    }
}
