/*
 * Battle base that admits a goal only in axe battle mode, without calling the inherited
 * precondition.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em8000.Goal.Axe;
using app.Em8000.Evaluator;

namespace app.Em8000.Goal.Axe
{
	public class Em8000AxeBattleBase : Em8000BattleBase
	{
		public override bool precondition()
		{
			return MyThink.BattleMode == Em3000Think.Mode.Em8000Axe;
		}
	}
}
