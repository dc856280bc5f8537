/*
 * Mode-gating base classes: each qualifies only while BattleMode matches its mode. The scissors
 * mode base also fails its goal once the player leaves the room. The scissors battle base derives
 * from Em8000BattleBase instead of Em8000ModeBase.
 */
namespace app.Em8000.Goal.Hand
{
    using Command;
    using app.AI;
    using app.AI.CommonGoal;
    using app.Em8000.Evaluator;

    /// <summary>
    /// Same test as Em8000HandBase, on a separate class for hand battle goals.
    /// </summary>
    public class Em8000HandBattleBase : Em8000ModeBase
    {
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Hand;
        }
    }
}
namespace app.Em8000.Goal.Scissors
{
    public class Em8000ScissorsBase : Em8000ModeBase
    {
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors;
        }

        protected override bool processOwn()
        {
            // プレイヤーの部屋外
            if (MyAction.Em8000ActionStatus.IsPlayerInRoom == false)
            {
                sendFailEvent();
                return true;
            }

            // While the player is still in the room, processing continues in the base class.
            return base.processOwn();
        }
    }
}
namespace app.Em8000.Goal.Axe
{

    public class Em8000AxeBase : Em8000ModeBase
    {
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Axe;
        }
    }
}
namespace app.Em8000.Goal.Scissors
{
    public class Em8000ScissorsBattleBase : Em8000BattleBase
    {
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Scissors;
        }
    }
}
