/*
 * Em3700 order component whose appear set has a single Idle type; awake and appear handling stay
 * with EnemyOrder.
 */
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700Order : EnemyOrder, IEm3700Order, IEnemyOrder, ICharacterOrder
	{
		// 出現の種類
		[System.Serializable]
		public class Appear
		{
			public enum Type
			{
				Idle = 0,
			}
		}

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();
		}	// doAwake()

		protected override void onAppear(app.AI.AIThinkAppearSet appearSet)
		{
			base.onAppear(appearSet);
		}	// onAppear()
	}
}
