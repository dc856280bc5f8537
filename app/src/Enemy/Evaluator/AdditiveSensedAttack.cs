/*
 * Scores one fixed action code for the enemy AI. Its condition always passes, so it never filters
 * a candidate out. Instead it adds the command controller's freshness value for that action to the
 * base score.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	//使えない攻撃ばかり出さないように、コントロールしている
	public class AdditiveSensedAttack : EnemyConditionBase
	{
		ActionCode actionCode{
			get;
			set;
		}
		CommandActionController commandActionController
		{
			get;
			set;
		}
	
		public AdditiveSensedAttack( ActionCode actioncode ):base(){
			actionCode = actioncode;
		}
		public AdditiveSensedAttack( int actionNo ):base(){
			// An action number alone becomes an ActionCode with 0 as its second argument.
			actionCode = new ActionCode( actionNo, 0 );
		}
		
		public override void setup()
		{
			base.setup();
			commandActionController = Context.GameObject.getComponent<CommandActionController>();
		}
		
		protected override bool condition()
		{
			return true;
		}
		
		protected override float evaluateScore(){

			float score = base.evaluateScore();

			// The component lookup in setup can return null; in that case the base score is
			// returned unchanged.
			if( commandActionController != null )
			{
				score += commandActionController.getFreshnessFromActionHistory( actionCode, null );
			}
			
			return score;
		}
		
	}

}
