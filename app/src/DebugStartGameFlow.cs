/*
 * On start, asks the GameFlowFsmManager singleton to begin the game flow, and does nothing if no
 * instance exists.
 */
using via;
using via.attribute;


namespace app
{ 
	public class DebugStartGameFlow : via.Behavior
	{
        public override void start()
        {
            if (SingletonBehavior<GameFlowFsmManager>.Instance != null)
            {
                SingletonBehavior<GameFlowFsmManager>.Instance.startGameFlow();
            }
        }
	}
}
