/*
 * Action controller for Em3700. It keeps the base awake and update behaviour, and its damage and
 * death action requests have empty bodies, so neither damage nor death starts an action here.
 */
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700ActionController : EnemyActionController
	{
		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();
		}	// doAwake()

		/*-------------------------------- 
		|	Update                     |
		--------------------------------*/
		protected override void doUpdate()
		{
			// super呼び出し
			base.doUpdate();
		}	// doUpdate()

		protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
		{
		}	// requestDamageAction()

		protected override void requestDeadAction()
		{
		}	// requestDeadAction()
	}
}
