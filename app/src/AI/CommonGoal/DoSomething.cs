/*
 * Goal that calls DoSomethingHandler once on activation, so the handler must be set by then.
 */
using via;

namespace app.AI.CommonGoal
{
	public class DoSomething : Base
	{
		public System.Action DoSomethingHandler = null;

		public DoSomething() { }
		public DoSomething( System.Action doSomething )
		{ DoSomethingHandler = doSomething; }

		protected override void activateOwn()
		{
			base.activateOwn();
			DoSomethingHandler( );
		}
	}
}
