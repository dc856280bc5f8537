/*
 * Hand-mode knee-down goal with no behaviour of its own; it qualifies only in hand mode while the
 * knee-down flag is set.
 */
namespace app.Em8000.Goal.Hand
{
    public class Em8000HandKneeDown : Em8000HandBase
    {
        public override bool precondition()
        {
            return
                MyThink.BattleMode == Em3000Think.Mode.Em8000Hand &&
                MyAction.Em8000ActionStatus.IsKneeDownAction == true
                ;
        }
    }
}
