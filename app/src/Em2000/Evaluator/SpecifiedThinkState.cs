/*
 * Binds the generic think-state condition to the ThinkState type.
 */
namespace app.Em2000.Evaluator
{
    public class SpecifiedThinkState : app.AI.CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state)
        {
        }

        public SpecifiedThinkState(ThinkState[] states) : base(states)
        {
        }
    }
}
