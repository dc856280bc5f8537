/*
 * Passes Em4100's think-state changes and appear requests on to its Em4100ActionController, after
 * the base EnemyOrder handling has run. An appear set that is not an Em4100 ThinkAppearSet, or a
 * missing action controller, skips the hand-off. The think-state name is resolved through the
 * Em4100 state enum.
 */
namespace app
{
	using app.AI;
	using app.Em4100;
	using System;
	using via;
	using via.attribute;

	[MenuCategory("Behavior/Enemy/Em4100/")]
	public class Em4100Order : EnemyOrder, IEm4100Order, IEnemyOrder, ICharacterOrder
	{
		public override void setThinkState(AIThinkStateSet thinkStateSet)
		{
			base.setThinkState(thinkStateSet);
			Em4100ActionController component = base.GameObject.getComponent<Em4100ActionController>();
			if (component != null)
			{
				component.onSetThinkStateSet(thinkStateSet);
			}
		}

		protected override void onAppear(AIThinkAppearSet appearSet)
		{
			base.onAppear(appearSet);
			Em4100ActionController component = base.GameObject.getComponent<Em4100ActionController>();
			ThinkAppearSet set = appearSet as ThinkAppearSet;
			if ((set != null) && component)
			{
				component.onAppear((int) set.AppearType);
			}
		}

		protected override string getThinkStateName()
		{
			return think.thinkState.getStateName<ThinkStateSet.Type>();
		}
	}
}
