/*
 * Axe-mode knee-down goal with no behaviour of its own; it qualifies only in axe mode while the
 * knee-down action flag is set.
 */
namespace app.Em8000.Goal.Axe
{
    public class Em8000AxeKneeDown : Em8000AxeBase
    {
        public override bool precondition()
        {
            return
                MyThink.BattleMode == Em3000Think.Mode.Em8000Axe &&
                MyAction.Em8000ActionStatus.IsKneeDownAction == true
                ;
        }
    }
}
