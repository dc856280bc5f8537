/*
 * Receives think orders, think states and appear requests for this enemy and turns them into state
 * on its think, status and action components. Order and state calls run under EnemyOrder.LockObj.
 * Appear requests choose fly or ground mode and turn the wing effect on or off. They can also
 * raise the one-shot Appear or Generate flags with a generate type that the Appear and Generate
 * goals later consume.
 */
using app.AI;
using app.Em5400;
using System;
using app.Em5400.Action;
namespace app {
[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5400/")]
public class Em5400Order : EnemyOrder, IEm5400Order {
	private Em5400Think MyThink;
	private Em5400ThinkOrderSet MyOrderSet;
	private IEm5400Status MyStaus;
	private Em5400ActionController MyAction;

	[System.Serializable]
	public class Appear {
		public enum Type {
			Idle
			, Ground // 地上
			, Appear //飛行して登場
			, Generate//地中から生成
			, GenerateS//地中から生成
			, GenerateM//地中から生成
			, GenerateL//地中から生成
		}
	}

	protected override void doAwake()
	{
		base.doAwake();
		MyThink = GameObject.getComponent<Em5400Think>();
		MyStaus = Util.getCharacterStatus<IEm5400Status>(GameObject);
		MyAction = GameObject.getComponent<Em5400ActionController>();
	}
    public override app.AI.AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
    {
        lock (EnemyOrder.LockObj)
        {
            var p = orderSet as Em5400ThinkOrderSet;
            if (p != null)
            {
                var order = p.ThinkOrder;
                // Keeps the latest Em5400-specific order set; every common order, listed or not,
                // is then passed on to the base class.
                MyOrderSet = p;
            }
            switch (orderSet.CommonOrder)
            {
                case CommonThinkOrder.None: break;
                case CommonThinkOrder.Wait: break;
                case CommonThinkOrder.Goto: break;
                default:
            		return base.requestThinkOrder(orderSet);
            }
            return base.requestThinkOrder(orderSet);
        }
    }
	public override void setThinkState(AIThinkStateSet stateSet)
	{
		lock (EnemyOrder.LockObj)
		{
			base.setThinkState(stateSet);
			// The action controller sees every state set before the specific state is copied into
			// the think component.
			MyAction.onSetThinkStateSet(stateSet);
			var p = stateSet as Em5400ThinkStateSet;
			if (p != null)
			{
				// Only the five listed states are copied, and any other value leaves
				// currentThinkState unchanged; Battle reads UseGrapple from it to enable the grab
				// attack.
				switch (p.ThinkState)
				{
				case ThinkState.None:
					MyThink.currentThinkState = ThinkState.None;
					break;
				case ThinkState.BugHole:
					MyThink.currentThinkState = ThinkState.BugHole;
					break;
				case ThinkState.NoLostPlayer:
					MyThink.currentThinkState = ThinkState.NoLostPlayer;
					break;
				case ThinkState.NoSearch:
					MyThink.currentThinkState = ThinkState.NoSearch;
					break;
				case ThinkState.UseGrapple:
					MyThink.currentThinkState = ThinkState.UseGrapple;
					break;
				default:
					break;
				}
			}
			var dammy = stateSet.CommonState;
		}
	}

	protected override void onAppear(AIThinkAppearSet appearSet)
	{
		base.onAppear(appearSet);
		var p = getAppearType<Appear.Type>(appearSet);
		switch (p)
		{
		case Appear.Type.Idle:
			// Idle and Appear both start in fly mode with the wing effect, and only Appear raises
			// IsAppearSet for the Appear goal.
			MyThink.currentMode = Em5400Think.Mode.Fly;
			MyAction.requestWingEffect();
			break;
		case Appear.Type.Ground:
			MyThink.currentMode = Em5400Think.Mode.Ground;
			MyAction.finishWingEffect();
			break;
		case Appear.Type.Appear:
			MyThink.currentMode = Em5400Think.Mode.Fly;
			MyStaus.IsAppearSet = true;
			MyAction.requestWingEffect();
			break;
		// The generate variants all start on the ground without wings and differ only in
		// GenerateType, which the Generate goal passes on as the action's second number: plain
		// Generate 3, S 0, M 1, L 2.
		case Appear.Type.Generate:
			MyThink.currentMode = Em5400Think.Mode.Ground;
			MyStaus.IsGenerateSet = true;
			MyAction.finishWingEffect();
			MyAction.GenerateType = 3;
			break;
		case Appear.Type.GenerateS:
			MyThink.currentMode = Em5400Think.Mode.Ground;
			MyStaus.IsGenerateSet = true;
			MyAction.finishWingEffect();
			MyAction.GenerateType = 0;
			break;
		case Appear.Type.GenerateM:
			MyThink.currentMode = Em5400Think.Mode.Ground;
			MyStaus.IsGenerateSet = true;
			MyAction.finishWingEffect();
			MyAction.GenerateType = 1;
			break;
		case Appear.Type.GenerateL:
			MyThink.currentMode = Em5400Think.Mode.Ground;
			MyStaus.IsGenerateSet = true;
			MyAction.finishWingEffect();
			MyAction.GenerateType = 2;
			break;
		default:

			break;
		}
	}
}

}
