/*
 * Base for hand-mode goals; it qualifies only while BattleMode is Em8000Hand.
 */
namespace app.Em8000.Goal.Hand
{
    public class Em8000HandBase : Em8000ModeBase
    {
        public override bool precondition()
        {
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Hand;
        }
    }
}
